/*
 * Writable counterpart of ITasteBonus with the same eight integer members. Skill masters add their
 * percentages to these members when a bonus calculation is published.
 */
namespace Fensalix.Coffee.Model
{
    public interface IModifiableTasteBonus
    {
        int FruitinessBonus { get; set; }
        int AcidityBonus { get; set; }
        int BitternessBonus { get; set; }
        int BodyBonus { get; set; }

        int QualityBonusByFruitiness { get; set; }
        int QualityBonusByAcidity { get; set; }
        int QualityBonusByBitterness { get; set; }
        int QualityBonusByBody { get; set; }
    }
}
