/*
 * Builds the internal milling and brew models behind their controllable interfaces, passing the
 * arguments through unchanged. The brew model receives its starting water amounts and the taste
 * calculator it updates while the kettle has water.
 */
namespace Fensalix.Coffee.Model
{
    public static class SequenceModelFactory
    {
        public static IControllableMillingModel CreateMillingModel(ICoffeeBeanMaster bean, int amount)
        {
            return new MillingModel(bean, amount);
        }

        public static IControllableBrewModel CreateBrewModel(
            ICoffeeTaste coffeeTaste,
            float kettleWaterAmount,
            float dripperWaterAmount,
            float cupWaterAmount,
            IBrewCoffeeTasteCalculator stateCalculator)
        {
            return new BrewModel(coffeeTaste, kettleWaterAmount, dripperWaterAmount, cupWaterAmount, stateCalculator);
        }
    }
}
