/*
 * Pairs a float Value with a Modify call that acts on a given taste.
 */
namespace Fensalix.Coffee.Model
{
    public interface IFloatConditionalTasteModifier
    {
        float Value { get; }

        void Modify(ICoffeeTaste coffeeTaste);
    }
}
