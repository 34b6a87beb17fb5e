/*
 * Settable integer that skill subscribers adjust in place while a bonus is calculated.
 */
namespace Fensalix.Coffee.Model
{
    public interface IModifiableInteger
    {
        int Value { get; set; }
    }
}
