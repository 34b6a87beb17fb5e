/*
 * Measures the pause after the first pour. Once pouring has started and the speed drops to zero,
 * the elapsed time is tracked and mapped through a ScoreTweaker, keyed at 5, 20 and 35 seconds,
 * into Difference. All three state properties return the same state object, which this class never
 * sets.
 */
using UnityEngine;

namespace Fensalix.Coffee.Model
{
    internal sealed class BrewPreInfusionCoffeeTasteCalculator : IBrewPreInfusionCoffeeTasteCalculator
    {
        public ICoffeeTaste Difference => m_Difference;

        public float PreInfusionTime { get; private set; }

        public IBrewCoffeeState State => m_State;
        public IBrewCoffeeState ScrewState => m_State;
        public IBrewCoffeeState FloodState => m_State;

        private ScoreTweaker m_TimeTweaker = new ScoreTweaker();

        private CoffeeTasteDifference m_Difference = new CoffeeTasteDifference();
        private BrewCoffeeState m_State = new BrewCoffeeState();

        private bool m_isPourStarted;
        private bool m_isPreInfusing;

        public BrewPreInfusionCoffeeTasteCalculator()
        {
            m_TimeTweaker.AddKey(5, new float[5] { 0f, 0f, 0f, 0f, 0f });
            m_TimeTweaker.AddKey(20, new float[5] { 0f, 0f, 0f, 0f, 0f });
            m_TimeTweaker.AddKey(35, new float[5] { 0f, 0f, 0f, 0f, 0f });
        }

        public void Update(float dripperWaterAmount, float pouringSpeed, float deltaSeconds)
        {
            if (!m_isPourStarted && pouringSpeed > 0f)
            {
                m_isPourStarted = true;
            }

            // This starts only once and pre-infusion never ends, so the timer keeps counting even
            // if pouring resumes.
            if (!m_isPreInfusing && m_isPourStarted && pouringSpeed <= 0f)
            {
                m_isPreInfusing = true;
                PreInfusionTime = 0f;
            }

            if (m_isPreInfusing)
            {
                PreInfusionTime += deltaSeconds;

                // Below 5 seconds the first key applies and above 35 the last; in between the
                // values are linearly interpolated.
                var paramList = m_TimeTweaker.GetTweakedParamList(PreInfusionTime);

                m_Difference.Quality = paramList[0];
                m_Difference.Fruitiness = paramList[1];
                m_Difference.Acidity = paramList[2];
                m_Difference.Bitterness = paramList[3];
                m_Difference.Body = paramList[4];
            }
        }

        /// <summary>
        /// Bonuses are discarded for this calculator.
        /// </summary>
        void IBrewCoffeeTasteCalculator.AddBonus(ICoffeeTaste coffeeTaste)
        {
        }
    }
}
