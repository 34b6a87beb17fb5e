/*
 * Declares a brew-stage taste calculator. Update advances it by water amount, pouring speed and
 * elapsed seconds, and it exposes three states and accepts taste bonuses.
 */
namespace Fensalix.Coffee.Model
{
    public interface IBrewCoffeeTasteCalculator : ICoffeeTasteCalculatorBase
    {
        IBrewCoffeeState State { get; }
        IBrewCoffeeState ScrewState { get; }
        IBrewCoffeeState FloodState { get; }

        /// <summary>
        /// Elapsed seconds come last here, unlike the milling Update.
        /// </summary>
        void Update(float dripperWaterAmount, float pouringSpeed, float deltaSeconds);
        void AddBonus(ICoffeeTaste coffeeTaste);
    }
}
