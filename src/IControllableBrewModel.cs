/*
 * Brew model that callers drive by setting the pouring speed and advancing time.
 */
using Fensalix;

namespace Fensalix.Coffee.Model
{
    public interface IControllableBrewModel : IBrewModel
    {
        void SetPouringSpeed(float pouringSpeed);
        void ForwardTime(float deltaSeconds);
    }
}
