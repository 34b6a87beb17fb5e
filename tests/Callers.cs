/*
 * Provides the test doubles the other test files share: settable implementations of the bean,
 * taste bonus, integer and conditional modifier interfaces; notifiers that expose System.Reactive
 * subjects as a sequence's skill streams; and assertion helpers. A test hooks a skill to a
 * notifier, pushes values through the subjects with OnNext and reads back what the skill changed.
 * HasObservers then shows whether disposing the hooks released every subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using Fensalix.Coffee.Model.Skill;
using Xunit;

namespace Fensalix.Coffee.Model.Tests
{
    /// <summary>
    /// A caller's bean; as a taste it also holds values outside 0..5.
    /// </summary>
    internal sealed class Bean : ICoffeeBeanMaster, ICoffeeTaste
    {
        /// <summary>
        /// Used as a difference taste, a Bean may hold negative values, which a composite then
        /// subtracts.
        /// </summary>
        public int Index { get; set; }
        public float Quality { get; set; }
        public float Fruitiness { get; set; }
        public float Acidity { get; set; }
        public float Bitterness { get; set; }
        public float Body { get; set; }
    }

    internal sealed class TasteBonus : ITasteBonus, IModifiableTasteBonus
    {
        public int FruitinessBonus { get; set; }
        public int AcidityBonus { get; set; }
        public int BitternessBonus { get; set; }
        public int BodyBonus { get; set; }
        public int QualityBonusByFruitiness { get; set; }
        public int QualityBonusByAcidity { get; set; }
        public int QualityBonusByBitterness { get; set; }
        public int QualityBonusByBody { get; set; }
    }

    internal sealed class ModifiableInteger : IModifiableInteger
    {
        public int Value { get; set; }
    }

    internal sealed class Modifier : IFloatConditionalTasteModifier
    {
        public float Value { get; set; }
        /// <summary>
        /// Modify only records the taste it is given, so a test counts grants by the list's length
        /// and then inspects each granted taste.
        /// </summary>
        public List<ICoffeeTaste> Modified { get; } = new List<ICoffeeTaste>();

        public void Modify(ICoffeeTaste coffeeTaste)
        {
            Modified.Add(coffeeTaste);
        }
    }

    /// <summary>
    /// The streams a sequence sends to skills: the range bonus, three progress streams in the
    /// interface's order, and the taste bonus.
    /// </summary>
    internal abstract class Notifier
    {
        public readonly Subject<IModifiableInteger> RangeBonus = new Subject<IModifiableInteger>();
        /// <summary>
        /// Three separate subjects: index 0 is the optimal stream, and indices 1 and 2 are the two
        /// side streams, mapped by name in each subclass.
        /// </summary>
        public readonly Subject<IFloatConditionalTasteModifier>[] Progress = Enumerable.Range(0, 3).Select(_ => new Subject<IFloatConditionalTasteModifier>()).ToArray();
        public readonly Subject<IModifiableTasteBonus> TasteBonus = new Subject<IModifiableTasteBonus>();

        /// <summary>
        /// True while any subject still has a subscriber. The skill tests expect false after every
        /// hook is disposed and when a skill hooks nothing.
        /// </summary>
        public bool HasObservers => RangeBonus.HasObservers || TasteBonus.HasObservers || Progress.Any(stream => stream.HasObservers);

        /// <summary>
        /// Returns whatever the skill's instance creation returns for this notifier; disposing that
        /// result is what the tests expect to unsubscribe.
        /// </summary>
        public abstract IDisposable Hook(ICoffeeSkillMaster skill);
    }

    internal sealed class MillingNotifier : Notifier, IMillingNotifierForSkillModification
    {
        /// <summary>
        /// Range and taste bonus streams are the shared subjects under sequence-specific names, so
        /// tests can push through the base class without knowing the sequence.
        /// </summary>
        public IObservable<IModifiableInteger> OnSpeedRangeBonusCalculating => RangeBonus;
        public IObservable<IFloatConditionalTasteModifier> OnOptimalProgressChanged => Progress[0];
        public IObservable<IFloatConditionalTasteModifier> OnSlowOptimalProgressChanged => Progress[1];
        public IObservable<IFloatConditionalTasteModifier> OnFastOptimalProgressChanged => Progress[2];
        public IObservable<IModifiableTasteBonus> OnTasteBonusCalculating => TasteBonus;

        public override IDisposable Hook(ICoffeeSkillMaster skill) => skill.CreateMillingSequenceInstance(this);
    }

    internal sealed class BrewNotifier : Notifier, IBrewNotifierForSkillModification
    {
        public IObservable<IModifiableInteger> OnWaterRangeBonusCalculating => RangeBonus;
        public IObservable<IFloatConditionalTasteModifier> OnOptimalProgressChanged => Progress[0];
        public IObservable<IFloatConditionalTasteModifier> OnScrewOptimalProgressChanged => Progress[1];
        public IObservable<IFloatConditionalTasteModifier> OnFloodOptimalProgressChanged => Progress[2];
        public IObservable<IModifiableTasteBonus> OnTasteBonusCalculating => TasteBonus;

        public override IDisposable Hook(ICoffeeSkillMaster skill) => skill.CreateBrewSequenceInstance(this);
    }

    internal static class Check
    {
        /// <summary>
        /// Quality, fruitiness, acidity, bitterness and body, in that order.
        /// </summary>
        public static void Taste(ICoffeeTaste taste, params float[] expected)
        {
            // The order matches the expected arguments. Only the first expected.Length values are
            // compared, so a shorter call checks a prefix, such as quality alone.
            var actual = new[] { taste.Quality, taste.Fruitiness, taste.Acidity, taste.Bitterness, taste.Body };
            for (int i = 0; i < expected.Length; ++i)
            {
                // Compared to four decimal places, which absorbs float rounding in products such
                // as 0.75 × 1.2.
                Assert.Equal(expected[i], actual[i], 4);
            }
        }

        /// <summary>
        /// The four taste bonuses come first, then the four quality-by bonuses; the skill tests'
        /// field indices 0 to 7 refer to this order.
        /// </summary>
        public static int[] Values(ITasteBonus bonus)
        {
            return new[]
            {
                bonus.FruitinessBonus, bonus.AcidityBonus, bonus.BitternessBonus, bonus.BodyBonus,
                bonus.QualityBonusByFruitiness, bonus.QualityBonusByAcidity, bonus.QualityBonusByBitterness, bonus.QualityBonusByBody,
            };
        }
    }
}
