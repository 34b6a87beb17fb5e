/*
 * Simulates water moving from kettle to dripper to cup each time ForwardTime is called. The kettle
 * pour rate is set from outside, and the dripper drains faster the fuller it is. Each step also
 * passes the dripper level and pour rate to the taste calculator, whose Difference is folded into
 * the exposed CoffeeTaste.
 */
using UnityEngine;

namespace Fensalix.Coffee.Model
{
    internal sealed class BrewModel : IControllableBrewModel
    {
        private IBrewCoffeeTasteCalculator m_TasteCalculator;

        private float m_PouringSpeed;

        public float DripperCapacity
        {
            get => 50f;
        }

        private float GetDripperToCupSpeed()
        {
            // The drain rate rises linearly with fill: 1 per second when empty, 2.5 at 25, and 4
            // at the capacity of 50.
            return 1f + 3f * (DripperWaterAmount / DripperCapacity);
        }

        public ICoffeeTaste CoffeeTaste { get; }

        public float KettleWaterAmount { get; private set; }
        public float DripperWaterAmount { get; private set; }
        public float CupWaterAmount { get; private set; }

        public float PouredWaterAmount { get; private set; }

        public BrewModel(
            ICoffeeTaste coffeeTaste,
            float kettleWaterAmount,
            float dripperWaterAmount,
            float cupWaterAmount,
            IBrewCoffeeTasteCalculator stateCalculator)
        {
            m_TasteCalculator = stateCalculator;
            CoffeeTaste = new CompositeCoffeeTaste(new CoffeeTaste(coffeeTaste), m_TasteCalculator.Difference);
            KettleWaterAmount = kettleWaterAmount;
            DripperWaterAmount = dripperWaterAmount;
            CupWaterAmount = cupWaterAmount;
        }

        public void ForwardTime(float deltaSeconds)
        {
            if (KettleWaterAmount > 0f)
            {
                // Mathf.Min caps the move at what the kettle holds, so a large time step empties
                // the kettle rather than taking it below zero.
                float moveAmount = Mathf.Min(m_PouringSpeed * deltaSeconds, KettleWaterAmount);
                KettleWaterAmount -= moveAmount;
                DripperWaterAmount += moveAmount;
                if (KettleWaterAmount < 0f)
                {
                    KettleWaterAmount = 0f;
                }
            }

            if (DripperWaterAmount > 0f)
            {
                float moveAmount = Mathf.Min(GetDripperToCupSpeed() * deltaSeconds, DripperWaterAmount);
                DripperWaterAmount -= moveAmount;
                CupWaterAmount += moveAmount;
                // This total is only refreshed while the dripper holds water.
                PouredWaterAmount = CupWaterAmount + DripperWaterAmount;
            }

            // The kettle is checked after this step's pour, so the step that empties the kettle,
            // and every step after it, skips the taste update.
            if (KettleWaterAmount > 0f)
            {
                m_TasteCalculator.Update(DripperWaterAmount, m_PouringSpeed, deltaSeconds);
            }
        }

        public void SetPouringSpeed(float pouringSpeed)
        {
            m_PouringSpeed = pouringSpeed;
        }
    }
}
