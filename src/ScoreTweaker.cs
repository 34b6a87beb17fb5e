/*
 * Interpolates arrays of parameters between keys ordered by a float value. Outside the key range
 * it returns the first or last key's array.
 */
using System.Collections.Generic;

namespace Fensalix.Coffee.Model
{
    internal class ScoreTweaker
    {
        private List<float[]> m_KeyList = new List<float[]>();
        /// <summary>
        /// Maps each key value to the position of its array in m_KeyList, kept sorted by key value.
        /// </summary>
        private SortedList<float, int> m_KeyOrderList = new SortedList<float, int>();

        private float GetKeyValue(int keyOrder, int paramIndex)
        {
            return m_KeyList[m_KeyOrderList.Values[keyOrder]][paramIndex];
        }

        public void AddKey( float value, float[] paramList)
        {
            // SortedList.Add throws on a duplicate key value.
            m_KeyOrderList.Add(value, m_KeyList.Count);
            m_KeyList.Add(paramList);
        }

        public float[] GetTweakedParamList(float value)
        {
            // At least one key must exist, and every array is read up to the length of the first.
            int paramNum = m_KeyList[0].Length;
            float[] paramList = new float[paramNum];

            if (value < m_KeyOrderList.Keys[0])
            {
                // firstのkey値より小さかったら最初のを使う
                return m_KeyList[m_KeyOrderList.Values[0]];
            }

            for ( int i=0; i<m_KeyOrderList.Keys.Count - 1; ++i)
            {
                if (value <= m_KeyOrderList.Keys[i + 1])
                {
                    // 持ってるキーの上下に収まるのであれば線形補間する
                    var rate = (value - m_KeyOrderList.Keys[i]) / (m_KeyOrderList.Keys[i + 1] - m_KeyOrderList.Keys[i]);

                    for (int paramIndex=0; paramIndex<paramNum; ++paramIndex)
                    {
                        paramList[paramIndex] = GetKeyValue(i, paramIndex) * (1f - rate) + GetKeyValue(i + 1, paramIndex) * rate;
                    }

                    return paramList;
                }
            }

            // lastのkey値より大きかったら最後のを使う
            return m_KeyList[m_KeyOrderList.Values[m_KeyOrderList.Keys.Count - 1]];
        }
    }
}
