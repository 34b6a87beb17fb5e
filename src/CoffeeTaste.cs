/*
 * Holds a five-axis taste whose setters clamp each value into 0..5, so a CoffeeTaste never stores
 * a value outside that range. The copy constructor routes each axis of the source through those
 * setters. A source that is not itself clamped is therefore clamped on copy.
 */
using UnityEngine;

namespace Fensalix.Coffee.Model
{
    public sealed class CoffeeTaste : ICoffeeTaste
    {
        /// <summary>
        /// The backing fields start at 0, so a default-constructed taste is all zeros and only the
        /// axes set in an initializer become non-zero.
        /// </summary>
        private float m_Quality;
        private float m_Fruitiness;
        private float m_Acidity;
        private float m_Bitterness;
        private float m_Body;

        /// <summary>
        /// 品質
        /// </summary>
        public float Quality
        {
            get { return m_Quality; }
            // Clamps with Max and then Min: setting 6.2 stores 5, setting -1 stores 0, and setting
            // 3.4 stores 3.4.
            set { m_Quality = Mathf.Min(Mathf.Max(0f, value), 5f); }
        }

        /// <summary>
        /// フルーティーさ
        /// </summary>
        public float Fruitiness
        {
            get { return m_Fruitiness; }
            set { m_Fruitiness = Mathf.Min(Mathf.Max(0f, value), 5f); }
        }

        /// <summary>
        /// 酸味
        /// </summary>
        public float Acidity
        {
            get { return m_Acidity; }
            set { m_Acidity = Mathf.Min(Mathf.Max(0f, value), 5f); }
        }

        /// <summary>
        /// 苦味
        /// </summary>
        public float Bitterness
        {
            get { return m_Bitterness; }
            set { m_Bitterness = Mathf.Min(Mathf.Max(0f, value), 5f); }
        }

        /// <summary>
        /// 口当たり
        /// </summary>
        public float Body
        {
            get { return m_Body; }
            set { m_Body = Mathf.Min(Mathf.Max(0f, value), 5f); }
        }

        public CoffeeTaste()
        {
        }

        public CoffeeTaste(ICoffeeTaste source)
        {
            Quality = source.Quality;
            Fruitiness = source.Fruitiness;
            Acidity = source.Acidity;
            Bitterness = source.Bitterness;
            Body = source.Body;
        }
    }
}
