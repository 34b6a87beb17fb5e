/*
 * Read-only view of a brew's taste, dripper capacity and the water amounts in the kettle, dripper
 * and cup.
 */
using Fensalix;

namespace Fensalix.Coffee.Model
{
    public interface IBrewModel
    {
        ICoffeeTaste CoffeeTaste { get; }
        float DripperCapacity { get; }
        float KettleWaterAmount { get; }
        float DripperWaterAmount { get; }
        float CupWaterAmount { get; }
    }
}
