/*
 * Extends the brew taste calculator with a read-only pre-infusion time.
 */
using Fensalix;

namespace Fensalix.Coffee.Model
{
    public interface IBrewPreInfusionCoffeeTasteCalculator : IBrewCoffeeTasteCalculator, ICoffeeTasteCalculatorBase
    {
        float PreInfusionTime { get; }
    }
}
