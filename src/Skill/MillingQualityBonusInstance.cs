/*
 * Milling bonus instance that supplies its base class with the overall optimal progress stream and
 * a bonus taste of 0.10 quality.
 */
using System;
using Fensalix.Coffee.Model;
using UniRx;
using UnityEngine;

namespace Fensalix.Coffee.Model.Skill
{
    internal sealed class MillingQualityBonusInstance : MillingBonusInstanceBase
    {
        public MillingQualityBonusInstance(IMillingNotifierForSkillModification modifierNotifier, Vector2Int rangePercentage) : base(modifierNotifier, rangePercentage)
        {
        }

        /// <summary>
        /// Uses the overall optimal progress stream rather than the slow or fast ones.
        /// </summary>
        protected override IObservable<IFloatConditionalTasteModifier> GetSubscribeTarget(IMillingNotifierForSkillModification modifierNotifier)
        {
            return modifierNotifier.OnOptimalProgressChanged;
        }

        protected override ICoffeeTaste GetBonusTaste()
        {
            // Builds a new taste on each call, setting only Quality and leaving the other members
            // unset.
            return new CoffeeTaste() { Quality = 0.10f };
        }

    }
}
