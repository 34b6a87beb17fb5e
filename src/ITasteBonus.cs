/*
 * Read-only integer bonuses: four bonuses on taste attributes and four quality bonuses, each tied
 * to one attribute.
 */
namespace Fensalix.Coffee.Model
{
    public interface ITasteBonus
    {
        int FruitinessBonus { get; }
        int AcidityBonus { get; }
        int BitternessBonus { get; }
        int BodyBonus { get; }

        int QualityBonusByFruitiness { get; }
        int QualityBonusByAcidity { get; }
        int QualityBonusByBitterness { get; }
        int QualityBonusByBody { get; }
    }
}
