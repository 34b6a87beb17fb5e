/*
 * Exposes a milling Speed that SetProgress updates from an angle in degrees and elapsed seconds.
 */
using Fensalix;

namespace Fensalix.Coffee.Model
{
    public interface IMillingSpeed
    {
        float Speed { get; }

        void SetProgress(float angleDegrees, float deltaSeconds);
    }
}
