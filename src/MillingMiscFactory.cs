/*
 * Public creation points for the internal milling speed, efficiency and taste classes. Code
 * outside the assembly, which cannot name these classes, obtains them through their interfaces.
 */
namespace Fensalix.Coffee.Model
{
    public static class MillingMiscFactory
    {
        public static IMillingSpeed CreateSpeedModel()
        {
            return new MillingSpeed();
        }

        public static IMillingEfficiency CreateEfficiencyModel(float beanAmount, float optimalSpeedBonusPercentage)
        {
            return new MillingEfficiency(beanAmount, optimalSpeedBonusPercentage);
        }

        public static IMillingCoffeeTaste CreateMillingCoffeeTaste(IMillingEfficiency efficiency, ITasteBonus tasteBonus)
        {
            return new MillingCoffeeTaste(efficiency, tasteBonus);
        }
    }
}
