/*
 * Creates the two brew-stage taste calculators behind their interfaces, with a new instance on
 * each call. Only the pouring calculator takes settings, and it receives rangeBonusPercentage and
 * tasteBonus unchanged.
 */
namespace Fensalix.Coffee.Model
{
    public static class CoffeeTasteCalculatorFactory
    {
        /// <summary>
        /// 蒸らしの味計算ロジックを作成します。
        /// </summary>
        public static IBrewPreInfusionCoffeeTasteCalculator CreateBrewPreInfusionCalculator()
        {
            return new BrewPreInfusionCoffeeTasteCalculator();
        }

        /// <summary>
        /// 抽出の味計算ロジックを作成します。
        /// </summary>
        public static IBrewCoffeeTasteCalculator CreateBrewPouringCalculator(int rangeBonusPercentage, ITasteBonus tasteBonus)
        {
            return new BrewPouringCoffeeTasteCalculator(rangeBonusPercentage, tasteBonus);
        }
    }
}
