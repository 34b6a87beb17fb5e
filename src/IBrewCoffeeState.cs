namespace Fensalix.Coffee.Model
{
    /// <summary>
    /// Whether one brewing condition counts as optimal, plus how optimal it is.
    /// Optimality is expected in the 0..1 range.
    /// </summary>
    public interface IBrewCoffeeState
    {
        bool IsOptimal { get; }
        float Optimality { get; }
    }
}
