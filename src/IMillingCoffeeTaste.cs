/*
 * Milling-stage taste tracker that exposes three states and a taste Difference and accepts
 * bonuses.
 */
namespace Fensalix.Coffee.Model
{
    public interface IMillingCoffeeTaste
    {
        IMillingCoffeeState State { get; }
        IMillingCoffeeState SlowState { get; }
        IMillingCoffeeState FastState { get; }
        ICoffeeTaste Difference { get; }

        /// <summary>
        /// Elapsed seconds come first here, while the brew calculator's Update takes them last, so
        /// arguments must not be reordered by analogy.
        /// </summary>
        void Update(float deltaSeconds, float milledAmount, float millingSpeed);
        void AddBonus(ICoffeeTaste coffeeTaste);
    }
}
