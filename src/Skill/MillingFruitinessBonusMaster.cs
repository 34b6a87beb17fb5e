/*
 * Milling-only skill that creates a MillingFruitinessBonusInstance carrying its stored range
 * percentage. It leaves bean levels unchanged and adds nothing to brewing.
 */
using System;
using Fensalix.Coffee.Model;
using UniRx;
using UnityEngine;

namespace Fensalix.Coffee.Model.Skill
{
    internal sealed class MillingFruitinessBonusMaster : ICoffeeSkillMaster
    {
        /// <summary>
        /// Percentage range passed unchanged to each milling instance it creates.
        /// </summary>
        private readonly Vector2Int m_RangePercentage;

        public MillingFruitinessBonusMaster(Vector2Int rangePercentage)
        {
            m_RangePercentage = rangePercentage;
        }

        /// <summary>
        /// No-op: this skill does not change bean levels.
        /// </summary>
        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            return new MillingFruitinessBonusInstance(modifierNotifier, m_RangePercentage);
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // Returning Disposable.Empty lets callers dispose every sequence result the same way,
            // even when nothing was subscribed.
            return Disposable.Empty;
        }
    }
}
