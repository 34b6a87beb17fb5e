/*
 * Tests the skills made by the skill factory by hooking each one to a milling and a brew notifier
 * and pushing values through the subjects. It checks that each skill reacts only on its own
 * sequence, that effects add up across skills, and that amounts land in the expected field or
 * stream. It also checks that disposing the hooks removes every subscription. Bean level-up is the
 * one skill checked outside any sequence.
 */
using System.Linq;
using Fensalix.Coffee.Model.Skill;
using UnityEngine;
using Xunit;

namespace Fensalix.Coffee.Model.Tests
{
    public class SkillTests
    {
        [Fact]
        public void RangeBonusSkillsStackOnTheirOwnSequenceUntilDisposed()
        {
            // Two milling and two brew range skills, each hooked to both notifiers, so the sums
            // also show that each one reacts only on its own sequence.
            var skills = new[]
            {
                CoffeeSkillMasterFactory.CreateMillingSpeedRangeBonusSkill(10),
                CoffeeSkillMasterFactory.CreateMillingSpeedRangeBonusSkill(5),
                CoffeeSkillMasterFactory.CreateBrewWaterRangeBonusSkill(20),
                CoffeeSkillMasterFactory.CreateBrewWaterRangeBonusSkill(30),
            };
            var milling = new MillingNotifier();
            var brew = new BrewNotifier();
            var hooks = skills.SelectMany(skill => new[] { milling.Hook(skill), brew.Hook(skill) }).ToList();
            var speedRange = new ModifiableInteger();
            var waterRange = new ModifiableInteger();
            milling.RangeBonus.OnNext(speedRange);
            brew.RangeBonus.OnNext(waterRange);
            // Milling gets 10 + 5 = 15 and brew 20 + 30 = 50.
            Assert.Equal(new[] { 15, 50 }, new[] { speedRange.Value, waterRange.Value });

            hooks.ForEach(hook => hook.Dispose());
            // Once the hooks are disposed, sending the same integers again must leave both totals
            // unchanged.
            milling.RangeBonus.OnNext(speedRange);
            brew.RangeBonus.OnNext(waterRange);
            Assert.Equal(new[] { 15, 50 }, new[] { speedRange.Value, waterRange.Value });
        }

        [Fact]
        public void TasteIncreaseSkillsAddToTheirOwnFieldOnTheirOwnSequence()
        {
            // Field indices follow Check.Values: 0 fruitiness, 1 acidity, 2 bitterness, 3 body.
            // Each increase skill acts only on the sequence named in its factory method.
            AssertAddsToTasteBonus(CoffeeSkillMasterFactory.CreateMillingFruitinessIncreseSkill(10), 0, true, false);
            AssertAddsToTasteBonus(CoffeeSkillMasterFactory.CreateMillingAcidityIncreseSkill(10), 1, true, false);
            AssertAddsToTasteBonus(CoffeeSkillMasterFactory.CreateMillingBitternessIncreseSkill(10), 2, true, false);
            AssertAddsToTasteBonus(CoffeeSkillMasterFactory.CreateMillingBodyIncreseSkill(10), 3, true, false);
            AssertAddsToTasteBonus(CoffeeSkillMasterFactory.CreateBrewFruitinessIncreseSkill(10), 0, false, true);
            AssertAddsToTasteBonus(CoffeeSkillMasterFactory.CreateBrewAcidityIncreseSkill(10), 1, false, true);
            AssertAddsToTasteBonus(CoffeeSkillMasterFactory.CreateBrewBitternessIncreseSkill(10), 2, false, true);
            AssertAddsToTasteBonus(CoffeeSkillMasterFactory.CreateBrewBodyIncreseSkill(10), 3, false, true);
        }

        [Fact]
        public void QualityByTasteSkillsAddToTheirFieldOnBothSequences()
        {
            // Indices 4 to 7 are the quality-by bonuses, and these skills act on both sequences.
            AssertAddsToTasteBonus(CoffeeSkillMasterFactory.CreateQualityBonusByFruitinessSkill(10), 4, true, true);
            AssertAddsToTasteBonus(CoffeeSkillMasterFactory.CreateQualityBonusByAciditySkill(10), 5, true, true);
            AssertAddsToTasteBonus(CoffeeSkillMasterFactory.CreateQualityBonusByBitternessSkill(10), 6, true, true);
            AssertAddsToTasteBonus(CoffeeSkillMasterFactory.CreateQualityBonusByBodySkill(10), 7, true, true);
        }

        /// <summary>
        /// Hooks the skill to fresh notifiers of both kinds and expects 10 in the given field, only
        /// on the sequences marked true, and 0 in every other field.
        /// </summary>
        private static void AssertAddsToTasteBonus(ICoffeeSkillMaster skill, int field, bool onMilling, bool onBrew)
        {
            var milling = new MillingNotifier();
            var brew = new BrewNotifier();
            var hooks = new[] { milling.Hook(skill), brew.Hook(skill) };
            // Each notifier gets its own fresh bonus, so a 10 written on one sequence cannot show
            // up in the other's check.
            foreach (var (notifier, isHooked) in new (Notifier, bool)[] { (milling, onMilling), (brew, onBrew) })
            {
                var bonus = new TasteBonus();
                notifier.TasteBonus.OnNext(bonus);
                Assert.Equal(Enumerable.Range(0, 8).Select(i => isHooked && i == field ? 10 : 0), Check.Values(bonus));
            }
            hooks.ToList().ForEach(hook => hook.Dispose());
            // Disposing both hooks must leave neither notifier with any subscriber.
            Assert.False(milling.HasObservers || brew.HasObservers);
        }

        [Fact]
        public void ProgressBonusSkillsGrantATenthOfTheirTasteOncePerThresholdReached()
        {
            // Both components are 10.
            var range = new Vector2Int(10, 10);
            // Stream indexes the notifier's Progress array (0 optimal, 1 slow or screw, 2 fast or
            // flood), and Field indexes the value order of Check.Taste. The pairings match the
            // values each state raises in the milling and brew tests.
            var cases = new (ICoffeeSkillMaster Skill, bool IsMilling, int Stream, int Field)[]
            {
                (CoffeeSkillMasterFactory.CreateMillingQualityBonusSkill(range), true, 0, 0),
                (CoffeeSkillMasterFactory.CreateMillingFruitinessBonusSkill(range), true, 2, 1),
                (CoffeeSkillMasterFactory.CreateMillingAcidityBonusSkill(range), true, 1, 2),
                (CoffeeSkillMasterFactory.CreateMillingBitternessBonusSkill(range), true, 2, 3),
                (CoffeeSkillMasterFactory.CreateMillingBodyBonusSkill(range), true, 1, 4),
                (CoffeeSkillMasterFactory.CreateBrewQualityBonusSkill(range), false, 0, 0),
                (CoffeeSkillMasterFactory.CreateBrewFruitinessBonusSkill(range), false, 1, 1),
                (CoffeeSkillMasterFactory.CreateBrewAcidityBonusSkill(range), false, 1, 2),
                (CoffeeSkillMasterFactory.CreateBrewBitternessBonusSkill(range), false, 2, 3),
                (CoffeeSkillMasterFactory.CreateBrewBodyBonusSkill(range), false, 2, 4),
            };
            foreach (var (skill, isMilling, stream, field) in cases)
            {
                var milling = new MillingNotifier();
                var brew = new BrewNotifier();
                var hooks = new[] { milling.Hook(skill), brew.Hook(skill) };
                Notifier own = isMilling ? milling : brew;
                Notifier other = isMilling ? brew : milling;
                // A progress skill subscribes only on its own sequence and only to the one listed
                // stream.
                Assert.False(other.HasObservers);
                Assert.Equal(new[] { stream }, Enumerable.Range(0, 3).Where(i => own.Progress[i].HasObservers));

                var modifier = new Modifier();
                // Select is lazy, so the values are pushed only when ToArray runs below, once and
                // in order. Each result is the running count of grants so far.
                var counts = new[] { 9f, 25f, 15f, 20f }.Select(value =>
                {
                    modifier.Value = value;
                    own.Progress[stream].OnNext(modifier);
                    return modifier.Modified.Count;
                });
                // 9 grants nothing, 25 grants one, 15 adds none, and 20 adds a second.
                Assert.Equal(new[] { 0, 1, 1, 2 }, counts.ToArray());
                // Every granted taste has 0.1 in the skill's field and 0 elsewhere.
                modifier.Modified.ForEach(taste => Check.Taste(taste, Enumerable.Range(0, 5).Select(i => i == field ? 0.1f : 0f).ToArray()));

                hooks.ToList().ForEach(hook => hook.Dispose());
                Assert.False(own.HasObservers);
            }
        }

        [Fact]
        public void BeanLevelUpRaisesOnlyItsOwnBeanAndHooksNoSequence()
        {
            // The two calls below show the first argument as the bean index and the second as the
            // amount added.
            var skill = CoffeeSkillMasterFactory.CreateBeanLevelUpSkill(2, 3);
            var own = new ModifiableInteger() { Value = 1 };
            var other = new ModifiableInteger() { Value = 1 };
            skill.ModifyBeanLevel(2, own);
            skill.ModifyBeanLevel(1, other);
            // Only the call for bean 2 adds 3, taking it from 1 to 4; bean 1 keeps 1.
            Assert.Equal(new[] { 4, 1 }, new[] { own.Value, other.Value });

            var milling = new MillingNotifier();
            var brew = new BrewNotifier();
            // The returned hooks are not kept, since this skill is expected to subscribe to
            // nothing on either notifier.
            milling.Hook(skill);
            brew.Hook(skill);
            Assert.False(milling.HasObservers || brew.HasObservers);
        }
    }
}
