/*
 * Milling model that also accepts added milled amounts and reports a float result.
 */
using Fensalix;

namespace Fensalix.Coffee.Model
{
    public interface IControllableMillingModel : IMillingModel
    {
        float TryAddMilledAmount(float amount);
    }
}
