/*
 * Defines the brewing-phase skills. A base instance passes a small bonus taste to a modifier
 * whenever a progress value reaches a randomly advancing threshold, and five instances each pair
 * one progress stream with one taste axis. For each phase, every master returns either such an
 * instance, a direct subscription or Disposable.Empty. The percentage masters subscribe to
 * OnTasteBonusCalculating or OnWaterRangeBonusCalculating and raise one field by a fixed integer
 * on every notification. No master here changes bean levels, and none acts during milling.
 */
using System;
using UnityEngine;
using UniRx;

namespace Fensalix.Coffee.Model.Skill
{
    /// <summary>
    /// Holds the state of one brew: one subscription and one running threshold. Each call to a
    /// master's CreateBrewSequenceInstance builds a new instance, and with it a new random
    /// threshold.
    /// </summary>
    internal abstract class BrewBonusInstanceBase : IDisposable
    {
        private readonly CompositeDisposable m_Disposables = new CompositeDisposable();
        /// <summary>
        /// The progress value at which the next bonus fires. It moves on by one random gap after
        /// each bonus.
        /// </summary>
        private float m_NextBonusPercentage = 0f;
        /// <summary>
        /// Bounds in the same units as the progress value: x and y are the smallest and largest gap
        /// between two bonuses.
        /// </summary>
        private readonly Vector2Int m_Range;

        public BrewBonusInstanceBase(IBrewNotifierForSkillModification modifierNotifier, Vector2Int rangePercentage)
        {
            m_Range = rangePercentage;
            // Set before subscribing, so a notification delivered during Subscribe already meets a
            // drawn threshold.
            m_NextBonusPercentage = GetNextBonusPercentage();
            // GetSubscribeTarget is called from this base constructor, before the subclass
            // constructor body runs, so overrides must not depend on subclass fields assigned
            // there. The subscription goes into m_Disposables so that Dispose ends it.
            GetSubscribeTarget(modifierNotifier).Subscribe(OnOptimalProgressChanged).AddTo(m_Disposables);
        }

        public void Dispose()
        {
            // Ends the subscription; after this, progress notifications no longer grant bonuses.
            m_Disposables.Dispose();
        }

        /// <summary>
        /// 次にボーナスが発動する割合を取得します.
        /// </summary>
        /// <returns>次のボーナスの発動割合</returns>
        private float GetNextBonusPercentage()
        {
            var halfMin = m_Range.x / 2f;
            var halfMax = m_Range.y / 2f;
            // Sums two uniform draws, each in x/2..y/2, so the gap lies in x..y and is most likely
            // near the middle: a range of (10, 30) draws 5..15 twice, giving a gap of 10..30
            // centred on 20. A range of (0, 0) yields 0, so every notification with a non-negative
            // value fires.
            return UnityEngine.Random.Range(halfMin, halfMax) + UnityEngine.Random.Range(halfMin, halfMax);
        }

        protected abstract IObservable<IFloatConditionalTasteModifier> GetSubscribeTarget(IBrewNotifierForSkillModification modifierNotifier);

        protected abstract ICoffeeTaste GetBonusTaste();

        private void OnOptimalProgressChanged(IFloatConditionalTasteModifier modifier)
        {
            // Grants at most one bonus per notification. If Value jumps past two thresholds at
            // once, the second fires on a later notification whose Value still reaches it.
            // Example: with a threshold of 25, a Value of 30 fires, and the threshold moves to 25
            // plus a new gap, such as 47.
            if (modifier.Value >= m_NextBonusPercentage)
            {
                // The overrides here build a fresh taste on each call, so no bonus taste instance
                // is shared between bonuses.
                modifier.Modify(GetBonusTaste());
                m_NextBonusPercentage += GetNextBonusPercentage();
            }
        }
    }

    internal sealed class BrewQualityBonusInstance : BrewBonusInstanceBase
    {
        public BrewQualityBonusInstance(IBrewNotifierForSkillModification modifierNotifier, Vector2Int rangePercentage) : base(modifierNotifier, rangePercentage)
        {
        }

        protected override IObservable<IFloatConditionalTasteModifier> GetSubscribeTarget(IBrewNotifierForSkillModification modifierNotifier)
        {
            // Listens to OnOptimalProgressChanged, unlike the other four brew instances, which use
            // the screw or flood streams.
            return modifierNotifier.OnOptimalProgressChanged;
        }

        protected override ICoffeeTaste GetBonusTaste()
        {
            // Only Quality is non-zero; the other four axes keep their default of 0.
            return new CoffeeTaste() { Quality = 0.1f };
        }
    }

    internal sealed class BrewFruitinessBonusInstance : BrewBonusInstanceBase
    {
        public BrewFruitinessBonusInstance(IBrewNotifierForSkillModification modifierNotifier, Vector2Int rangePercentage) : base(modifierNotifier, rangePercentage)
        {
        }

        protected override IObservable<IFloatConditionalTasteModifier> GetSubscribeTarget(IBrewNotifierForSkillModification modifierNotifier)
        {
            // The fruitiness and acidity instances share OnScrewOptimalProgressChanged but keep
            // separate thresholds, so each fires on its own random schedule.
            return modifierNotifier.OnScrewOptimalProgressChanged;
        }

        protected override ICoffeeTaste GetBonusTaste()
        {
            return new CoffeeTaste() { Fruitiness = 0.1f };
        }
    }

    internal sealed class BrewAcidityBonusInstance : BrewBonusInstanceBase
    {
        public BrewAcidityBonusInstance(IBrewNotifierForSkillModification modifierNotifier, Vector2Int rangePercentage) : base(modifierNotifier, rangePercentage)
        {
        }

        protected override IObservable<IFloatConditionalTasteModifier> GetSubscribeTarget(IBrewNotifierForSkillModification modifierNotifier)
        {
            return modifierNotifier.OnScrewOptimalProgressChanged;
        }

        protected override ICoffeeTaste GetBonusTaste()
        {
            return new CoffeeTaste() { Acidity = 0.1f };
        }
    }

    internal sealed class BrewBitternessBonusInstance : BrewBonusInstanceBase
    {
        public BrewBitternessBonusInstance(IBrewNotifierForSkillModification modifierNotifier, Vector2Int rangePercentage) : base(modifierNotifier, rangePercentage)
        {
        }

        protected override IObservable<IFloatConditionalTasteModifier> GetSubscribeTarget(IBrewNotifierForSkillModification modifierNotifier)
        {
            // Bitterness and body both listen to OnFloodOptimalProgressChanged, and each keeps its
            // own threshold.
            return modifierNotifier.OnFloodOptimalProgressChanged;
        }

        protected override ICoffeeTaste GetBonusTaste()
        {
            return new CoffeeTaste() { Bitterness = 0.1f };
        }
    }

    internal sealed class BrewBodyBonusInstance : BrewBonusInstanceBase
    {
        public BrewBodyBonusInstance(IBrewNotifierForSkillModification modifierNotifier, Vector2Int rangePercentage) : base(modifierNotifier, rangePercentage)
        {
        }

        protected override IObservable<IFloatConditionalTasteModifier> GetSubscribeTarget(IBrewNotifierForSkillModification modifierNotifier)
        {
            return modifierNotifier.OnFloodOptimalProgressChanged;
        }

        protected override ICoffeeTaste GetBonusTaste()
        {
            return new CoffeeTaste() { Body = 0.1f };
        }
    }

    /// <summary>
    /// Widens the water-range bonus: on every OnWaterRangeBonusCalculating notification it adds its
    /// integer percentage to the Value of the modifier it is handed.
    /// </summary>
    internal sealed class BrewWaterRangeBonusMaster : ICoffeeSkillMaster
    {
        public BrewWaterRangeBonusMaster(int bonusPercentage)
        {
            m_BonusPercentage = bonusPercentage;
        }

        private readonly int m_BonusPercentage;

        /// <summary>
        /// Empty in every brew master, so these skills leave bean levels unchanged.
        /// </summary>
        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            // Disposable.Empty lets the caller dispose the per-phase result of every skill the
            // same way, even when the skill does nothing in that phase.
            return Disposable.Empty;
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // The returned subscription is the only handle; disposing it stops the bonus from
            // being added.
            return modifierNotifier.OnWaterRangeBonusCalculating.Subscribe(modifier => { modifier.Value += m_BonusPercentage; });
        }
    }

    internal sealed class BrewQualityBonusMaster : ICoffeeSkillMaster
    {
        public BrewQualityBonusMaster(Vector2Int rangePercentage)
        {
            m_RangePercentage = rangePercentage;
        }

        private readonly Vector2Int m_RangePercentage;

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            return Disposable.Empty;
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // The master holds only the range, so each brew gets a new instance with a fresh
            // random threshold.
            return new BrewQualityBonusInstance(modifierNotifier, m_RangePercentage);
        }
    }

    internal sealed class BrewFruitinessBonusMaster : ICoffeeSkillMaster
    {
        public BrewFruitinessBonusMaster(Vector2Int rangePercentage)
        {
            m_RangePercentage = rangePercentage;
        }

        private readonly Vector2Int m_RangePercentage;

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            return Disposable.Empty;
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // Follows the same pattern as the quality master, for fruitiness on the screw stream.
            return new BrewFruitinessBonusInstance(modifierNotifier, m_RangePercentage);
        }
    }

    internal sealed class BrewAcidityBonusMaster : ICoffeeSkillMaster
    {
        public BrewAcidityBonusMaster(Vector2Int rangePercentage)
        {
            m_RangePercentage = rangePercentage;
        }

        private readonly Vector2Int m_RangePercentage;

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            return Disposable.Empty;
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // The acidity counterpart; its instance also listens to the screw stream.
            return new BrewAcidityBonusInstance(modifierNotifier, m_RangePercentage);
        }
    }

    internal sealed class BrewBitternessBonusMaster : ICoffeeSkillMaster
    {
        public BrewBitternessBonusMaster(Vector2Int rangePercentage)
        {
            m_RangePercentage = rangePercentage;
        }

        private readonly Vector2Int m_RangePercentage;

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            return Disposable.Empty;
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // The bitterness counterpart, on the flood stream.
            return new BrewBitternessBonusInstance(modifierNotifier, m_RangePercentage);
        }
    }

    internal sealed class BrewBodyBonusMaster : ICoffeeSkillMaster
    {
        public BrewBodyBonusMaster(Vector2Int rangePercentage)
        {
            m_RangePercentage = rangePercentage;
        }

        private readonly Vector2Int m_RangePercentage;

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            return Disposable.Empty;
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // The body counterpart, on the flood stream.
            return new BrewBodyBonusInstance(modifierNotifier, m_RangePercentage);
        }
    }

    /// <summary>
    /// Raises FruitinessBonus by a fixed integer percentage during brewing, rather than at random
    /// progress points.
    /// </summary>
    internal sealed class BrewFruitinessIncreseMaster : ICoffeeSkillMaster
    {
        public BrewFruitinessIncreseMaster(int bonusPercentage)
        {
            m_BonusPercentage = bonusPercentage;
        }

        private readonly int m_BonusPercentage;

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            return Disposable.Empty;
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // Runs on every OnTasteBonusCalculating notification and adds the same amount each
            // time; for example, a value of 15 raises FruitinessBonus by 15 per notification.
            return modifierNotifier.OnTasteBonusCalculating.Subscribe(modifier => { modifier.FruitinessBonus += m_BonusPercentage; });
        }
    }

    internal sealed class BrewAcidityIncreseMaster : ICoffeeSkillMaster
    {
        public BrewAcidityIncreseMaster(int bonusPercentage)
        {
            m_BonusPercentage = bonusPercentage;
        }

        private readonly int m_BonusPercentage;

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            return Disposable.Empty;
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // Works like the fruitiness increase, applied to AcidityBonus.
            return modifierNotifier.OnTasteBonusCalculating.Subscribe(modifier => { modifier.AcidityBonus += m_BonusPercentage; });
        }
    }

    internal sealed class BrewBitternessIncreseMaster : ICoffeeSkillMaster
    {
        public BrewBitternessIncreseMaster(int bonusPercentage)
        {
            m_BonusPercentage = bonusPercentage;
        }

        private readonly int m_BonusPercentage;

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            return Disposable.Empty;
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // Adds to BitternessBonus on each taste-bonus calculation.
            return modifierNotifier.OnTasteBonusCalculating.Subscribe(modifier => { modifier.BitternessBonus += m_BonusPercentage; });
        }
    }

    internal sealed class BrewBodyIncreseMaster : ICoffeeSkillMaster
    {
        public BrewBodyIncreseMaster(int bonusPercentage)
        {
            m_BonusPercentage = bonusPercentage;
        }

        private readonly int m_BonusPercentage;

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            return Disposable.Empty;
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // Adds to BodyBonus on each taste-bonus calculation; its milling counterpart is
            // MillingBodyIncreseMaster.
            return modifierNotifier.OnTasteBonusCalculating.Subscribe(modifier => { modifier.BodyBonus += m_BonusPercentage; });
        }
    }
}
