/*
 * A read-only taste that keeps references to a base and a difference and recomputes each axis on
 * every read. Each axis is their sum clamped to 0..5, so later changes to either source show
 * through. Neither reference is checked, so a null one throws when an axis is read.
 */
using UnityEngine;

namespace Fensalix.Coffee.Model
{
    internal sealed class CompositeCoffeeTaste : ICoffeeTaste
    {
        private ICoffeeTaste m_BaseTaste;
        private ICoffeeTaste m_Difference;

        public CompositeCoffeeTaste(ICoffeeTaste baseTaste, ICoffeeTaste difference)
        {
            m_BaseTaste = baseTaste;
            m_Difference = difference;
        }

        public float Quality
        {
            // For example, base 4.5 plus difference 1.0 reads as 5, and base 0.3 plus difference
            // -0.5 reads as 0.
            get { return Mathf.Min(Mathf.Max(0f, m_BaseTaste.Quality + m_Difference.Quality), 5f); }
        }

        public float Fruitiness
        {
            get { return Mathf.Min(Mathf.Max(0f, m_BaseTaste.Fruitiness + m_Difference.Fruitiness), 5f); }
        }

        public float Acidity
        {
            get { return Mathf.Min(Mathf.Max(0f, m_BaseTaste.Acidity + m_Difference.Acidity), 5f); }
        }

        public float Bitterness
        {
            get { return Mathf.Min(Mathf.Max(0f, m_BaseTaste.Bitterness + m_Difference.Bitterness), 5f); }
        }

        public float Body
        {
            get { return Mathf.Min(Mathf.Max(0f, m_BaseTaste.Body + m_Difference.Body), 5f); }
        }
    }
}
