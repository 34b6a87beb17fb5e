/*
 * Read-only taste value: quality plus fruitiness, acidity, bitterness and body, all floats.
 */
namespace Fensalix.Coffee.Model
{
    public interface ICoffeeTaste
    {
        float Quality { get; }
        float Fruitiness { get; }
        float Acidity { get; }
        float Bitterness { get; }
        float Body { get; }
    }
}
