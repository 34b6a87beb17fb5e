/*
 * A five-axis taste with plain auto-properties and no clamping, so unlike CoffeeTaste it can hold
 * negative values or values above 5.
 */
namespace Fensalix.Coffee.Model
{
    internal sealed class CoffeeTasteDifference : ICoffeeTaste
    {
        public float Quality { get; set; }

        public float Fruitiness { get; set; }

        public float Acidity { get; set; }

        public float Bitterness { get; set; }

        public float Body { get; set; }

        public CoffeeTasteDifference()
        {
        }
    }
}
