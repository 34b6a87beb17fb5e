/*
 * Common base for taste calculators, exposing their result as a taste Difference.
 */
namespace Fensalix.Coffee.Model
{
    public interface ICoffeeTasteCalculatorBase
    {
        ICoffeeTaste Difference { get; }
    }
}
