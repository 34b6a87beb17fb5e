/*
 * Tests taste values and the helpers around them: clamping to 0..5, a composite that adds a
 * difference to a base, the taste change that depends on the scooped amount, and the difference
 * score.
 */
using Xunit;

namespace Fensalix.Coffee.Model.Tests
{
    public class TasteTests
    {
        [Fact]
        public void TastesClampToZeroToFiveAndTheCompositeFollowsItsParts()
        {
            // Values outside 0..5 read back clamped, and building a taste from a bean clamps the
            // same way.
            var taste = new CoffeeTaste() { Quality = 5.3f, Fruitiness = -0.2f, Acidity = 2f, Bitterness = 6f, Body = -1f };
            Check.Taste(taste, 5f, 0f, 2f, 5f, 0f);
            Check.Taste(new CoffeeTaste(new Bean() { Quality = 7f, Fruitiness = -1f, Acidity = 3f, Bitterness = 4f, Body = 4.5f }), 5f, 0f, 3f, 4f, 4.5f);

            var baseTaste = new CoffeeTaste() { Quality = 4.8f, Fruitiness = 1f, Acidity = 1f, Bitterness = 1f, Body = 1f };
            var difference = new Bean() { Quality = 0.5f, Fruitiness = -2f, Acidity = 0.25f };
            // 4.8 + 0.5 reads as 5 and 1 - 2 as 0. The sum is clamped, while the difference keeps
            // its -2.
            var composite = CoffeeTasteFactory.CreateCompositeCoffeeTaste(baseTaste, difference);
            Check.Taste(composite, 5f, 0f, 1.25f, 1f, 1f);

            baseTaste.Bitterness = 2f;
            difference.Body = 1.5f;
            // Later edits to either part show in the composite, so it reads its parts each time
            // instead of keeping copies.
            Check.Taste(composite, 5f, 0f, 1.25f, 2f, 2.5f);
        }

        /// <summary>
        /// 80 is index 0 and adds 0.1 to fruitiness and acidity. 100 is index 1 and adds 0.1 to
        /// quality. 120 is index 2 and adds 0.1 to bitterness and body. 90 matches no index, gives
        /// -1 and changes nothing.
        /// </summary>
        [Theory]
        [InlineData(80, 0, 0f, 0.1f, 0.1f, 0f, 0f)]
        [InlineData(100, 1, 0.1f, 0f, 0f, 0f, 0f)]
        [InlineData(120, 2, 0f, 0f, 0f, 0.1f, 0.1f)]
        [InlineData(90, -1, 0f, 0f, 0f, 0f, 0f)]
        public void ScoopingChangesTheBeanTasteByTheScoopedAmount(int amount, int index, float quality, float fruitiness, float acidity, float bitterness, float body)
        {
            var bean = new Bean() { Quality = 1f, Fruitiness = 2f, Acidity = 3f, Bitterness = 4f, Body = 4.5f };

            Assert.Equal(index, ScoopingUtil.GetScoopedAmountIndex(amount));
            // ToTaste keeps the bean's values as they are, with no scooping change.
            Check.Taste(bean.ToTaste(), 1f, 2f, 3f, 4f, 4.5f);
            Check.Taste(bean.ToScoopedTaste(amount), 1f + quality, 2f + fruitiness, 3f + acidity, 4f + bitterness, 4.5f + body);
        }

        [Fact]
        public void DifferenceScoreSumsTheAbsoluteDifferences()
        {
            var result = new CoffeeTaste() { Quality = 1f, Fruitiness = 2f, Acidity = 3f, Bitterness = 4f, Body = 5f };
            var target = new CoffeeTaste() { Quality = 2f, Fruitiness = 1f, Acidity = 3f, Bitterness = 4.5f, Body = 5f };

            Assert.Equal(0f, ResultUtility.GetDifferenceScore(result, result));
            // |1 - 2| + |2 - 1| + 0 + |4 - 4.5| + 0 = 2.5.
            Assert.Equal(2.5f, ResultUtility.GetDifferenceScore(result, target), 4);
        }
    }
}
