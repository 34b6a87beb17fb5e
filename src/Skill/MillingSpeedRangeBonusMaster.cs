/*
 * Milling-only skill that adds a fixed percentage to the integer published on the speed range
 * bonus stream.
 */
using System;
using Fensalix.Coffee.Model;
using UniRx;

namespace Fensalix.Coffee.Model.Skill
{
    internal sealed class MillingSpeedRangeBonusMaster : ICoffeeSkillMaster
    {
        private readonly int m_BonusPercentage;

        public MillingSpeedRangeBonusMaster(int bonusPercentage)
        {
            m_BonusPercentage = bonusPercentage;
        }

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            // With a percentage of 20 and an incoming Value of 100, the modifier ends at 120. The
            // increment stacks with earlier changes, and disposing the result stops it.
            return modifierNotifier.OnSpeedRangeBonusCalculating.Subscribe(modifier => modifier.Value += m_BonusPercentage);
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // Empty disposable: the skill has no brew effect.
            return Disposable.Empty;
        }
    }
}
