/*
 * Milling-side streams that skill instances subscribe to while milling runs. They carry a mutable
 * speed range bonus, conditional modifiers for the overall, slow and fast optimal progress, and a
 * mutable taste bonus.
 */
using System;
using Fensalix;

namespace Fensalix.Coffee.Model.Skill
{
    public interface IMillingNotifierForSkillModification
    {
        IObservable<IModifiableInteger> OnSpeedRangeBonusCalculating { get; }
        IObservable<IFloatConditionalTasteModifier> OnOptimalProgressChanged { get; }
        IObservable<IFloatConditionalTasteModifier> OnSlowOptimalProgressChanged { get; }
        IObservable<IFloatConditionalTasteModifier> OnFastOptimalProgressChanged { get; }
        IObservable<IModifiableTasteBonus> OnTasteBonusCalculating { get; }
    }
}
