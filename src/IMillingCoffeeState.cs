/*
 * Read-only milling state: an optimal flag, the current optimality and an averaged optimality.
 */
namespace Fensalix.Coffee.Model
{
    public interface IMillingCoffeeState
    {
        bool IsOptimal { get; }
        float Optimality { get; }
        float AveragedOptimality { get; }
    }
}
