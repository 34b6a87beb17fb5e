/*
 * Milling-only skill that adds a fixed percentage to FruitinessBonus each time the milling
 * sequence publishes a taste bonus calculation.
 */
using System;
using Fensalix.Coffee.Model;
using UniRx;

namespace Fensalix.Coffee.Model.Skill
{
    internal sealed class MillingFruitinessIncreseMaster : ICoffeeSkillMaster
    {
        private readonly int m_BonusPercentage;

        public MillingFruitinessIncreseMaster(int bonusPercentage)
        {
            m_BonusPercentage = bonusPercentage;
        }

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            // Adds rather than assigns, so a modifier holding 5 with a percentage of 10 ends at
            // 15. Disposing the returned subscription stops further additions.
            return modifierNotifier.OnTasteBonusCalculating.Subscribe(modifier => modifier.FruitinessBonus += m_BonusPercentage);
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // Empty disposable: the skill has no brew effect.
            return Disposable.Empty;
        }
    }
}
