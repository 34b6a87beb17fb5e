/*
 * Base for milling-phase skill instances that pass a small bonus taste to a modifier each time a
 * progress value reaches a randomly spaced threshold. Subclasses pick the progress stream and the
 * bonus taste. Disposing the instance ends the subscription.
 */
using UniRx;
using UnityEngine;

namespace Fensalix.Coffee.Model
{
    using Skill;

    internal abstract class MillingBonusInstanceBase : System.IDisposable
    {
        private readonly CompositeDisposable m_Disposables = new CompositeDisposable();
        private float m_NextBonusPercentage = 0f;
        private readonly Vector2Int m_Range;

        public MillingBonusInstanceBase(IMillingNotifierForSkillModification modifierNotifier, Vector2Int rangePercentage)
        {
            m_Range = rangePercentage;
            m_NextBonusPercentage = GetNextBonusPercentage();
            // The threshold is drawn before subscribing. The abstract GetSubscribeTarget runs
            // here, before any subclass constructor body.
            GetSubscribeTarget(modifierNotifier).Subscribe(OnOptimalProgressChanged).AddTo(m_Disposables);
        }

        public void Dispose()
        {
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
            // Two draws from x/2..y/2 sum to a value in x..y that peaks at the middle: a range of
            // (20, 40) gives gaps of 20 to 40, most often near 30.
            return Random.Range(halfMin, halfMax) + Random.Range(halfMin, halfMax);
        }

        protected abstract System.IObservable<IFloatConditionalTasteModifier> GetSubscribeTarget(IMillingNotifierForSkillModification modifierNotifier);

        protected abstract ICoffeeTaste GetBonusTaste();

        private void OnOptimalProgressChanged(IFloatConditionalTasteModifier modifier)
        {
            if (modifier.Value >= m_NextBonusPercentage)
            {
                modifier.Modify(GetBonusTaste());
                m_NextBonusPercentage += GetNextBonusPercentage();
            }
        }
    }
}
