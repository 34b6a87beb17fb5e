namespace Fensalix.Coffee.Model
{
    /// <summary>
    /// Optimality is expected in the 0..1 range.
    /// </summary>
    internal interface IBrewCoffeeState
    {
        bool IsOptimal { get; }
        float Optimality { get; }
    }
}
