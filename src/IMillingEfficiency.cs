/*
 * Declares milling speed windows, each a center, an optimal range and a tolerant range, for
 * normal, fast and slow milling. It also answers per-speed efficiency and mill-amount-per-degree
 * queries.
 */
using Fensalix;

namespace Fensalix.Coffee.Model
{
    public interface IMillingEfficiency
    {
        float OptimalSpeedCenter { get; }
        float OptimalSpeedRange { get; }
        float TorelantSpeedRange { get; }

        float OptimalFastSpeedCenter { get; }
        float OptimalFastSpeedRange { get; }
        float TorelantFastSpeedRange { get; }

        float OptimalSlowSpeedCenter { get; }
        float OptimalSlowSpeedRange { get; }
        float TorelantSlowSpeedRange { get; }

        float GetMillAmountPerDegree(float speed);

        /// <summary>
        /// Feeds the amount milled so far, which the speed-based queries may depend on.
        /// </summary>
        void SetProgress(float milledAmount);

        float GetEfficiency(float speed);
    }
}
