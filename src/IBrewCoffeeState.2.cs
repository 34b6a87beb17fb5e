namespace Fensalix.Coffee.Model
{
    /// <summary>
    /// Whether one brewing condition counts as optimal, plus how optimal it is.
    /// </summary>
    public interface IBrewCoffeeState
    {
        bool IsOptimal { get; }
        float Optimality { get; }
    }
}
