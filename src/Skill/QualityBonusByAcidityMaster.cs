/*
 * Skill that adds a fixed percentage to QualityBonusByAcidity whenever either the milling or the
 * brew sequence publishes a taste bonus calculation. Bean levels are left unchanged.
 */
using System;
using Fensalix.Coffee.Model;
using UniRx;

namespace Fensalix.Coffee.Model.Skill
{
    internal sealed class QualityBonusByAcidityMaster : ICoffeeSkillMaster
    {
        private readonly int m_BonusPercentage;

        public QualityBonusByAcidityMaster(int bonusPercentage)
        {
            m_BonusPercentage = bonusPercentage;
        }

        /// <summary>
        /// Shared by both Create methods so milling and brewing apply the same increment. Each call
        /// yields its own subscription, disposed separately.
        /// </summary>
        private IDisposable SubscribeImpl(IObservable<IModifiableTasteBonus> stream)
        {
            // Adds rather than assigns: with a percentage of 15, a modifier holding 5 ends at 20,
            // keeping earlier contributions.
            return stream.Subscribe(modifier => modifier.QualityBonusByAcidity += m_BonusPercentage);
        }

        /// <summary>
        /// No-op: bean levels are not affected.
        /// </summary>
        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            return SubscribeImpl(modifierNotifier.OnTasteBonusCalculating);
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            return SubscribeImpl(modifierNotifier.OnTasteBonusCalculating);
        }
    }
}
