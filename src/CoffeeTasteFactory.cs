/*
 * Wraps a base taste and a difference into a composite whose axes read as their clamped sum.
 */
namespace Fensalix.Coffee.Model
{
    public static class CoffeeTasteFactory
    {
        public static ICoffeeTaste CreateCompositeCoffeeTaste(ICoffeeTaste baseTaste, ICoffeeTaste difference)
        {
            return new CompositeCoffeeTaste(baseTaste, difference);
        }
    }
}
