/*
 * Runs one milling and one brewing sequence end to end with fixed bean values and no skills, then
 * prints the milled amount, the final taste and how far it is from a target. Milling runs in
 * 0.1-second frames. Each frame, the crank angle feeds the speed model, and the efficiency at that
 * speed sets how much is milled. The running total goes back into the efficiency model, and the
 * taste tracker records the frame. The scooped bean taste plus the milling difference becomes the
 * brew input, and brewing runs until the kettle is empty.
 */
using System;
using Fensalix.Coffee.Model;

namespace Fensalix.Coffee.Example
{
    /// <summary>
    /// The caller's own bean data.
    /// </summary>
    internal sealed class ExampleBean : ICoffeeBeanMaster
    {
        public int Index => 0;
        public float Quality => 2f;
        public float Fruitiness => 1.5f;
        public float Acidity => 1f;
        public float Bitterness => 2f;
        public float Body => 1.5f;
    }

    /// <summary>
    /// No skills are in play, so every bonus is zero.
    /// </summary>
    internal sealed class NoTasteBonus : ITasteBonus
    {
        public int FruitinessBonus => 0;
        public int AcidityBonus => 0;
        public int BitternessBonus => 0;
        public int BodyBonus => 0;
        public int QualityBonusByFruitiness => 0;
        public int QualityBonusByAcidity => 0;
        public int QualityBonusByBitterness => 0;
        public int QualityBonusByBody => 0;
    }

    internal static class Program
    {
        private const float c_DeltaSeconds = 0.1f;

        private static void Main()
        {
            var bean = new ExampleBean();
            var tasteBonus = new NoTasteBonus();
            // 100 falls in scooped-amount index 1, which the taste tests show adds 0.1 to quality
            // only.
            const int scoopedAmount = 100;

            var milling = SequenceModelFactory.CreateMillingModel(bean, scoopedAmount);
            var speed = MillingMiscFactory.CreateSpeedModel();
            var efficiency = MillingMiscFactory.CreateEfficiencyModel(scoopedAmount, 0f);
            var millingTaste = MillingMiscFactory.CreateMillingCoffeeTaste(efficiency, tasteBonus);
            while (!milling.IsFinished())
            {
                // The player cranks at the optimal speed the grinder shows.
                float angleDegrees = efficiency.OptimalSpeedCenter * c_DeltaSeconds;
                speed.SetProgress(angleDegrees, c_DeltaSeconds);
                // TryAddMilledAmount returns what was actually added, which is less than asked
                // once the 100 beans are nearly used up. That return value, not the requested
                // amount, goes on to the taste tracker. At the starting centre of 480 a frame is
                // 48 degrees, and at a speed of 480 each degree mills 1/72, so such a frame mills
                // about 0.67.
                float milledAmount = milling.TryAddMilledAmount(angleDegrees * efficiency.GetMillAmountPerDegree(speed.Speed));
                // The efficiency model takes the running total, not this frame's amount. Past
                // about half the beans its optimal centre moves, so the next frame's angle moves
                // with it.
                efficiency.SetProgress(milling.MilledBeanAmount);
                millingTaste.Update(c_DeltaSeconds, milledAmount, speed.Speed);
            }

            // The composite adds the milling difference on top of the scooped taste, and each
            // value is read back clamped to 0..5.
            var milledTaste = CoffeeTasteFactory.CreateCompositeCoffeeTaste(bean.ToScoopedTaste(scoopedAmount), millingTaste.Difference);
            var pouring = CoffeeTasteCalculatorFactory.CreateBrewPouringCalculator(0, tasteBonus);
            // 200 is the kettle's starting water, and the two zeros start the dripper and the cup
            // empty.
            var brew = SequenceModelFactory.CreateBrewModel(milledTaste, 200f, 0f, 0f, pouring);
            // The loop stops as soon as the kettle is empty and does not wait for the dripper to
            // drain into the cup.
            while (brew.KettleWaterAmount > 0f)
            {
                // The player pours while the dripper is below 20 and trickles above it.
                brew.SetPouringSpeed(brew.DripperWaterAmount < 20f ? 5f : 1f);
                brew.ForwardTime(c_DeltaSeconds);
            }

            var taste = brew.CoffeeTaste;
            var target = new CoffeeTaste() { Quality = 3f, Fruitiness = 2f, Acidity = 1.5f, Bitterness = 2.5f, Body = 2f };
            Console.WriteLine($"Milled: {milling.MilledBeanAmount:0.00} of {milling.BeanAmount}");
            Console.WriteLine($"Taste: quality {taste.Quality:0.00}, fruitiness {taste.Fruitiness:0.00}, acidity {taste.Acidity:0.00}, bitterness {taste.Bitterness:0.00}, body {taste.Body:0.00}");
            // The score sums the absolute differences over all five values, so larger means
            // further from the target.
            Console.WriteLine($"Score against the target (0 is a match): {ResultUtility.GetDifferenceScore(taste, target):0.00}");
        }
    }
}
