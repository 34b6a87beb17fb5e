/*
 * Defines the milling-phase skills. Four instances built on MillingBonusInstanceBase each map one
 * progress stream to one taste axis. The masters either create such an instance, subscribe
 * directly to OnTasteBonusCalculating, or return Disposable.Empty for the phase they skip.
 * Fruitiness and bitterness listen to the fast-progress stream, while acidity and body listen to
 * the slow one. Every master here leaves bean levels unchanged and does nothing during brewing.
 */
using System;
using UnityEngine;
using UniRx;

namespace Fensalix.Coffee.Model.Skill
{
    internal sealed class MillingFruitinessBonusInstance : MillingBonusInstanceBase
    {
        public MillingFruitinessBonusInstance(IMillingNotifierForSkillModification modifierNotifier, Vector2Int rangePercentage) : base(modifierNotifier, rangePercentage)
        {
        }

        protected override IObservable<IFloatConditionalTasteModifier> GetSubscribeTarget(IMillingNotifierForSkillModification modifierNotifier)
        {
            // The fruitiness bonus is on the fast stream, and its threshold is independent of the
            // bitterness instance listening to the same stream.
            return modifierNotifier.OnFastOptimalProgressChanged;
        }

        protected override ICoffeeTaste GetBonusTaste()
        {
            // Builds a fresh taste on each call, with only Fruitiness set to 0.1; the CoffeeTaste
            // setter keeps it within 0..5.
            return new CoffeeTaste() { Fruitiness = 0.1f };
        }
    }

    internal sealed class MillingAcidityBonusInstance : MillingBonusInstanceBase
    {
        public MillingAcidityBonusInstance(IMillingNotifierForSkillModification modifierNotifier, Vector2Int rangePercentage) : base(modifierNotifier, rangePercentage)
        {
        }

        protected override IObservable<IFloatConditionalTasteModifier> GetSubscribeTarget(IMillingNotifierForSkillModification modifierNotifier)
        {
            // The acidity bonus is on the slow stream, paired with body.
            return modifierNotifier.OnSlowOptimalProgressChanged;
        }

        protected override ICoffeeTaste GetBonusTaste()
        {
            return new CoffeeTaste() { Acidity = 0.1f };
        }
    }

    internal sealed class MillingBitternessBonusInstance : MillingBonusInstanceBase
    {
        public MillingBitternessBonusInstance(IMillingNotifierForSkillModification modifierNotifier, Vector2Int rangePercentage) : base(modifierNotifier, rangePercentage)
        {
        }

        protected override IObservable<IFloatConditionalTasteModifier> GetSubscribeTarget(IMillingNotifierForSkillModification modifierNotifier)
        {
            // Bitterness shares the fast stream with fruitiness, so one progress update can
            // trigger both if each threshold is reached.
            return modifierNotifier.OnFastOptimalProgressChanged;
        }

        protected override ICoffeeTaste GetBonusTaste()
        {
            return new CoffeeTaste() { Bitterness = 0.1f };
        }
    }

    internal sealed class MillingBodyBonusInstance : MillingBonusInstanceBase
    {
        public MillingBodyBonusInstance(IMillingNotifierForSkillModification modifierNotifier, Vector2Int rangePercentage) : base(modifierNotifier, rangePercentage)
        {
        }

        protected override IObservable<IFloatConditionalTasteModifier> GetSubscribeTarget(IMillingNotifierForSkillModification modifierNotifier)
        {
            // Body shares the slow stream with acidity.
            return modifierNotifier.OnSlowOptimalProgressChanged;
        }

        protected override ICoffeeTaste GetBonusTaste()
        {
            return new CoffeeTaste() { Body = 0.1f };
        }
    }

    /// <summary>
    /// Holds only the range. Each milling sequence gets a new instance with a freshly drawn first
    /// threshold, so where bonuses land varies between sequences.
    /// </summary>
    internal sealed class MillingAcidityBonusMaster : ICoffeeSkillMaster
    {
        public MillingAcidityBonusMaster(Vector2Int rangePercentage)
        {
            m_RangePercentage = rangePercentage;
        }

        private readonly Vector2Int m_RangePercentage;

        /// <summary>
        /// Empty, because milling skills do not touch bean levels.
        /// </summary>
        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            // The instance is itself the returned disposable; disposing it ends its progress
            // subscription.
            return new MillingAcidityBonusInstance(modifierNotifier, m_RangePercentage);
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // Disposable.Empty keeps the brewing call uniform across skills while doing nothing.
            return Disposable.Empty;
        }
    }

    internal sealed class MillingBitternessBonusMaster : ICoffeeSkillMaster
    {
        public MillingBitternessBonusMaster(Vector2Int rangePercentage)
        {
            m_RangePercentage = rangePercentage;
        }

        private readonly Vector2Int m_RangePercentage;

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            // The bitterness variant, with the same lifecycle on the fast-progress stream.
            return new MillingBitternessBonusInstance(modifierNotifier, m_RangePercentage);
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            return Disposable.Empty;
        }
    }

    internal sealed class MillingBodyBonusMaster : ICoffeeSkillMaster
    {
        public MillingBodyBonusMaster(Vector2Int rangePercentage)
        {
            m_RangePercentage = rangePercentage;
        }

        private readonly Vector2Int m_RangePercentage;

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            // The body variant, with the same lifecycle on the slow-progress stream.
            return new MillingBodyBonusInstance(modifierNotifier, m_RangePercentage);
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            return Disposable.Empty;
        }
    }

    /// <summary>
    /// Raises acidity by a fixed percentage during milling, independent of progress thresholds.
    /// </summary>
    internal sealed class MillingAcidityIncreseMaster : ICoffeeSkillMaster
    {
        public MillingAcidityIncreseMaster(int bonusPercentage)
        {
            // Stored once and reused for every sequence created from this master.
            m_BonusPercentage = bonusPercentage;
        }

        private readonly int m_BonusPercentage;

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            // Adds the same integer amount on every OnTasteBonusCalculating notification. With 10,
            // AcidityBonus grows by 10 per notification, so the total depends on how often the
            // notifier raises the event.
            return modifierNotifier.OnTasteBonusCalculating.Subscribe(modifier => { modifier.AcidityBonus += m_BonusPercentage; });
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            return Disposable.Empty;
        }
    }

    internal sealed class MillingBitternessIncreseMaster : ICoffeeSkillMaster
    {
        public MillingBitternessIncreseMaster(int bonusPercentage)
        {
            m_BonusPercentage = bonusPercentage;
        }

        private readonly int m_BonusPercentage;

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            // The BitternessBonus variant of the acidity increase.
            return modifierNotifier.OnTasteBonusCalculating.Subscribe(modifier => { modifier.BitternessBonus += m_BonusPercentage; });
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            return Disposable.Empty;
        }
    }

    internal sealed class MillingBodyIncreseMaster : ICoffeeSkillMaster
    {
        public MillingBodyIncreseMaster(int bonusPercentage)
        {
            m_BonusPercentage = bonusPercentage;
        }

        private readonly int m_BonusPercentage;

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            // The BodyBonus variant; its brewing counterpart raises the same field on the brew
            // notifier instead.
            return modifierNotifier.OnTasteBonusCalculating.Subscribe(modifier => { modifier.BodyBonus += m_BonusPercentage; });
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // There is nothing to undo for brewing, so the shared empty disposable is returned.
            return Disposable.Empty;
        }
    }
}
