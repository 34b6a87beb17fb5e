/*
 * Milling-only skill that creates a MillingQualityBonusInstance carrying its stored range
 * percentage. It leaves bean levels unchanged and adds nothing to brewing.
 */
using System;
using Fensalix.Coffee.Model;
using UniRx;
using UnityEngine;

namespace Fensalix.Coffee.Model.Skill
{
    internal sealed class MillingQualityBonusMaster : ICoffeeSkillMaster
    {
        /// <summary>
        /// Percentage range passed unchanged to each quality bonus instance.
        /// </summary>
        private readonly Vector2Int m_RangePercentage;

        public MillingQualityBonusMaster(Vector2Int rangePercentage)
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
            return new MillingQualityBonusInstance(modifierNotifier, m_RangePercentage);
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            // Empty disposable, so callers can dispose every sequence result uniformly.
            return Disposable.Empty;
        }
    }
}
