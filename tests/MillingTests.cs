/*
 * Tests the milling model and the speed, efficiency and taste helpers from the milling factory. It
 * pins how milled amounts are capped and when milling counts as finished, and how speed blends
 * short frames. It also covers how efficiency and mill amount per degree fall off around a centre
 * that later moves, and which taste values each of the three speed centres raises.
 */
using System.Linq;
using Xunit;

namespace Fensalix.Coffee.Model.Tests
{
    public class MillingTests
    {
        [Fact]
        public void MillingStopsAtTheBeanAmountAndCountsNearlyFullAsFinished()
        {
            // 100 beans. Each call returns the amount actually taken, so the second 60 is cut to
            // the 40 left and any further call returns 0.
            var model = SequenceModelFactory.CreateMillingModel(new Bean(), 100);
            Assert.Equal(60f, model.TryAddMilledAmount(60f));
            Assert.False(model.IsFinished());
            Assert.Equal(40f, model.TryAddMilledAmount(60f));
            Assert.Equal(0f, model.TryAddMilledAmount(1f));
            Assert.Equal(100f, model.MilledBeanAmount);

            var nearlyFull = SequenceModelFactory.CreateMillingModel(new Bean(), 100);
            nearlyFull.TryAddMilledAmount(99.9f);
            // 99.9 of 100 is not yet finished but 99.99 is, so finishing allows a shortfall
            // somewhere between those two.
            Assert.False(nearlyFull.IsFinished());
            nearlyFull.TryAddMilledAmount(0.09f);
            Assert.True(nearlyFull.IsFinished());
        }

        [Fact]
        public void SpeedTakesFramesOfASecondWholeAndBlendsShorterOnes()
        {
            var speed = MillingMiscFactory.CreateSpeedModel();
            // A one-second frame replaces the speed outright with 300 degrees per second.
            speed.SetProgress(300f, 1f);
            Assert.Equal(300f, speed.Speed, 4);
            speed.SetProgress(60f, 0.1f);
            // 60 degrees in 0.1 seconds is 600 per second. Weighted by the frame length that gives
            // 300 + (600 - 300) × 0.1 = 330.
            Assert.Equal(330f, speed.Speed, 4);
        }

        [Fact]
        public void EfficiencyFallsFromTheOptimalToTheTolerantRangeAroundAMovingCentre()
        {
            var efficiency = MillingMiscFactory.CreateEfficiencyModel(100f, 0f);
            // With 100 beans and no range bonus, the optimal centre starts at 480.
            Assert.Equal(480f, efficiency.OptimalSpeedCenter);
            Assert.Equal(1f, efficiency.GetEfficiency(530f), 4);
            // 405 is 75 below the centre and gives half efficiency. 530, 50 above, is still full,
            // and 600, 120 above, is zero.
            Assert.Equal(0.5f, efficiency.GetEfficiency(405f), 4);
            Assert.Equal(0f, efficiency.GetEfficiency(600f), 4);
            // The three values fit 1/144 × (1 + efficiency): 2/144 at full efficiency, 1/144 at
            // 300 where efficiency is zero, and 1.5/144 = 1/96 at 555 if that point, 75 above the
            // centre just as 405 is below it, also has half efficiency.
            Assert.Equal(1f / 72f, efficiency.GetMillAmountPerDegree(480f), 6);
            Assert.Equal(1f / 96f, efficiency.GetMillAmountPerDegree(555f), 6);
            Assert.Equal(1f / 144f, efficiency.GetMillAmountPerDegree(300f), 6);
            Assert.Equal(580f, efficiency.OptimalFastSpeedCenter);
            // The fast and slow centres sit 100 above and below the main centre.
            Assert.Equal(380f, efficiency.OptimalSlowSpeedCenter);

            var widened = MillingMiscFactory.CreateEfficiencyModel(100f, 20f);
            // With a range bonus of 20, full efficiency still holds at 540 and half efficiency
            // lies at 570, both further out than without the bonus.
            Assert.Equal(1f, widened.GetEfficiency(540f), 4);
            Assert.Equal(0.5f, widened.GetEfficiency(570f), 4);
            Assert.Equal(new[] { 50f, 100f, 50f, 100f }, new[] { widened.OptimalFastSpeedRange, widened.TorelantFastSpeedRange, widened.OptimalSlowSpeedRange, widened.TorelantSlowSpeedRange });

            efficiency.SetProgress(10f);
            Assert.Equal(480f, efficiency.OptimalSpeedCenter);
            // A total of 10 leaves the centre alone, while 50.5 moves it into 780..980. Only bands
            // are asserted because the new centre is not one fixed value.
            efficiency.SetProgress(50.5f);
            Assert.InRange(efficiency.OptimalSpeedCenter, 780f, 980f);
            // Every later total up to 2000 must keep the centre within 400..1040.
            for (float milled = 51f; milled < 2000f; milled += 1f)
            {
                efficiency.SetProgress(milled);
                Assert.InRange(efficiency.OptimalSpeedCenter, 400f, 1040f);
            }
        }

        /// <summary>
        /// Each row mills 36 in 0.1 seconds at one centre. The main centre raises quality by 0.12,
        /// the slow one acidity and body by 0.2, and the fast one fruitiness and bitterness by 0.2.
        /// </summary>
        [Theory]
        [InlineData(480f, 0, 0.12f, 0f, 0f, 0f, 0f)]
        [InlineData(380f, 1, 0f, 0f, 0.2f, 0f, 0.2f)]
        [InlineData(580f, 2, 0f, 0.2f, 0f, 0.2f, 0f)]
        public void MillingTasteRisesWithTheAmountMilledNearEachCentre(float speed, int optimalState, float quality, float fruitiness, float acidity, float bitterness, float body)
        {
            var taste = MillingMiscFactory.CreateMillingCoffeeTaste(MillingMiscFactory.CreateEfficiencyModel(100f, 0f), new TasteBonus());
            taste.Update(0.1f, 36f, speed);

            Assert.Equal(new[] { 0, 1, 2 }.Select(i => i == optimalState), new[] { taste.State, taste.SlowState, taste.FastState }.Select(state => state.IsOptimal));
            Check.Taste(taste.Difference, quality, fruitiness, acidity, bitterness, body);
        }

        [Fact]
        public void MillingTasteIsCappedThenBonusedAndAveragesOptimality()
        {
            var bonus = new TasteBonus() { FruitinessBonus = 20, QualityBonusByFruitiness = 50 };
            var taste = MillingMiscFactory.CreateMillingCoffeeTaste(MillingMiscFactory.CreateEfficiencyModel(100f, 0f), bonus);
            // 300 milled at the fast centre caps bitterness at 0.5. Fruitiness 0.5 then gets the
            // 20 percent bonus to 0.6, and quality is 50 percent of that, 0.3.
            taste.Update(0.1f, 300f, 580f);
            Check.Taste(taste.Difference, 0.3f, 0.6f, 0f, 0.5f, 0f);

            taste.AddBonus(new CoffeeTaste() { Quality = 0.2f, Body = 0.1f });
            // AddBonus alone changes nothing yet; quality stays 0.3 until the next Update adds the
            // 0.2, along with the 0.1 body.
            Check.Taste(taste.Difference, 0.3f);
            taste.Update(0.05f, 0f, 480f);
            Check.Taste(taste.Difference, 0.5f, 0.6f, 0f, 0.5f, 0.1f);

            taste.Update(0.05f, 0f, 555f);
            // At 555 the latest optimality is 0.5, while the averaged value is 0.75, between it
            // and the earlier 1 at 480. A longer 0.1-second frame at 555 then brings the average
            // down to 0.5.
            Assert.Equal(0.5f, taste.State.Optimality, 4);
            Assert.Equal(0.75f, taste.State.AveragedOptimality, 4);
            taste.Update(0.1f, 0f, 555f);
            Assert.Equal(0.5f, taste.State.AveragedOptimality, 4);
        }
    }
}
