/*
 * Tests the brew model and its two calculators through the public factories. The first test
 * follows water from kettle through dripper to cup. The pouring tests pin which of the three
 * dripper states is optimal at levels 14, 20 and 26, which taste values each one raises, and how
 * range and taste bonuses change that. The last test checks when the pre-infusion time starts
 * counting.
 */
using System.Linq;
using Xunit;

namespace Fensalix.Coffee.Model.Tests
{
    public class BrewTests
    {
        [Fact]
        public void BrewMovesWaterOnAndScoresUntilTheKettleIsEmpty()
        {
            var input = new CoffeeTaste() { Quality = 1f, Fruitiness = 1f, Acidity = 1f, Bitterness = 1f, Body = 1f };
            // Kettle 10, dripper 20, cup 0; the three amounts total 30 in every assertion below.
            var brew = SequenceModelFactory.CreateBrewModel(input, 10f, 20f, 0f, CoffeeTasteCalculatorFactory.CreateBrewPouringCalculator(0, new TasteBonus()));
            brew.SetPouringSpeed(10f);
            // Half a second at 10 takes 5 from the kettle. The dripper gains that and passes 1.25
            // to the cup, giving 20 + 5 - 1.25 = 23.75.
            brew.ForwardTime(0.5f);
            // Changed after the first step, yet the later checks still expect quality 1.01125, so
            // the brew does not pick up later edits to its input taste.
            input.Quality = 3f;

            Assert.Equal(new[] { 5f, 23.75f, 1.25f }, new[] { brew.KettleWaterAmount, brew.DripperWaterAmount, brew.CupWaterAmount });
            Check.Taste(brew.CoffeeTaste, 1.01125f, 1f, 1f, 1.015f, 1.015f);

            brew.ForwardTime(0.5f);
            // The previous half second empties the kettle at 10 per second. This long step drains
            // the dripper, leaving all 30 in the cup and the taste as it was after the first step.
            brew.ForwardTime(20f);
            Assert.Equal(new[] { 0f, 0f, 30f }, new[] { brew.KettleWaterAmount, brew.DripperWaterAmount, brew.CupWaterAmount });
            Check.Taste(brew.CoffeeTaste, 1.01125f, 1f, 1f, 1.015f, 1.015f);
        }

        /// <summary>
        /// Each row pairs a dripper level with the index, in the order of the states array below,
        /// of the one state expected to be optimal. Level 20 raises quality, 14 fruitiness and
        /// acidity, and 26 bitterness and body, each by 0.3.
        /// </summary>
        [Theory]
        [InlineData(20f, 0, 0.3f, 0f, 0f, 0f, 0f)]
        [InlineData(14f, 1, 0f, 0.3f, 0.3f, 0f, 0f)]
        [InlineData(26f, 2, 0f, 0f, 0f, 0.3f, 0.3f)]
        public void PouringScoresTheTimeTheDripperStaysNearEachLevel(float level, int optimalState, float quality, float fruitiness, float acidity, float bitterness, float body)
        {
            var calculator = CoffeeTasteCalculatorFactory.CreateBrewPouringCalculator(0, new TasteBonus());
            calculator.Update(20f, 1f, 0f);
            calculator.Update(level, 1f, 10f);

            var states = new[] { calculator.State, calculator.ScrewState, calculator.FloodState };
            Assert.Equal(states.Select((state, i) => i == optimalState), states.Select(state => state.IsOptimal));
            // Optimality is expected to be exactly 1 for the optimal state and 0 for the other
            // two.
            Assert.Equal(states.Select((state, i) => i == optimalState ? 1f : 0f), states.Select(state => state.Optimality));
            Check.Taste(calculator.Difference, quality, fruitiness, acidity, bitterness, body);
        }

        [Fact]
        public void PouringStartsInTheToleranceAndAppliesRangeAndTasteBonuses()
        {
            var calculator = CoffeeTasteCalculatorFactory.CreateBrewPouringCalculator(0, new TasteBonus() { FruitinessBonus = 20, QualityBonusByFruitiness = 50 });
            // Jumping from 27 straight to 14 leaves the screw state not optimal and scores
            // nothing.
            calculator.Update(27f, 1f, 10f);
            calculator.Update(14f, 1f, 10f);
            Assert.False(calculator.ScrewState.IsOptimal);
            Check.Taste(calculator.Difference, 0f, 0f, 0f, 0f, 0f);

            calculator.Update(14.5f, 1f, 0f);
            // Moving up through 14.5 to 15 makes the screw state optimal while the main state is
            // not.
            calculator.Update(15f, 1f, 0f);
            Assert.Equal((false, true), (calculator.State.IsOptimal, calculator.ScrewState.IsOptimal));
            calculator.Update(14f, 1f, 100f);
            // The expected values fit a fruitiness of 0.75 raised by the 20 percent bonus to 0.9,
            // with quality at 50 percent of that, 0.45. Acidity keeps its unbonused 0.75.
            Check.Taste(calculator.Difference, 0.45f, 0.9f, 0.75f, 0f, 0f);
            calculator.AddBonus(new CoffeeTaste() { Quality = 0.2f, Body = 0.1f });
            calculator.Update(14f, 1f, 0f);
            // The added 0.2 quality and 0.1 body appear after the next Update, on top of the
            // scored values.
            Check.Taste(calculator.Difference, 0.65f, 0.9f, 0.75f, 0f, 0.1f);

            // A range bonus of 50 widens the bands, so level 27 gives the main state an optimality
            // of 1/3 along with the flood values.
            var widened = CoffeeTasteCalculatorFactory.CreateBrewPouringCalculator(50, new TasteBonus());
            widened.Update(27f, 1f, 10f);
            Assert.Equal(1f / 3f, widened.State.Optimality, 4);
            Check.Taste(widened.Difference, 0.15f, 0f, 0f, 0.3f, 0.3f);
        }

        [Fact]
        public void PreInfusionCountsFromTheFirstPauseAfterPouring()
        {
            var calculator = CoffeeTasteCalculatorFactory.CreateBrewPreInfusionCalculator();
            // The time stays 0 through the first two calls. The pause is the third call, whose
            // second argument drops to 0 after a nonzero one. The zero at the very start does not
            // count, since nothing was poured before it, and the fourth call then gives 5.
            calculator.Update(0f, 0f, 1f);
            calculator.Update(10f, 5f, 1f);
            Assert.Equal(0f, calculator.PreInfusionTime);

            calculator.Update(10f, 0f, 2f);
            calculator.Update(10f, 5f, 3f);
            Assert.Equal(5f, calculator.PreInfusionTime);
        }
    }
}
