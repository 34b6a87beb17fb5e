/*
 * Brew-side streams that skill instances subscribe to while a brew runs. They carry a mutable
 * water range bonus, conditional modifiers for the overall, screw and flood optimal progress, and
 * a mutable taste bonus.
 */
using System;
using Fensalix;

namespace Fensalix.Coffee.Model.Skill
{
    public interface IBrewNotifierForSkillModification
    {
        IObservable<IModifiableInteger> OnWaterRangeBonusCalculating { get; }
        IObservable<IFloatConditionalTasteModifier> OnOptimalProgressChanged { get; }
        IObservable<IFloatConditionalTasteModifier> OnScrewOptimalProgressChanged { get; }
        IObservable<IFloatConditionalTasteModifier> OnFloodOptimalProgressChanged { get; }
        IObservable<IModifiableTasteBonus> OnTasteBonusCalculating { get; }
    }
}
