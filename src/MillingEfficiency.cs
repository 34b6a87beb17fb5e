/*
 * Models an optimal grinding speed that drifts as milling progresses. The center starts at 480 and
 * holds for a flat section of random length. It then eases, over 20 units of milled amount, to a
 * new random center 300 to 500 away, always within 400 to 1040. SetProgress advances this
 * schedule, GetEfficiency rates a speed against the current center, and GetMillAmountPerDegree
 * turns that rating into milled amount per degree of rotation.
 */
using HeavisideCreations.Tween;
using UnityEngine;

namespace Fensalix.Coffee.Model
{
    internal sealed class MillingEfficiency : IMillingEfficiency
    {
        // 補正無し、そこそこの豆の場合
        // (kg/100degree)
        private const float c_EfficiencyMax = 1f / 72f;
        // 補正無し、悪い豆の場合
        // (kg/100degree)
        private const float c_EfficiencyMin = 1f / 144f;
        // 最適な回転ボイスレンジ
        // (degree)
        private const float c_OptimalSpeedRange = 50f;
        // 耐えられる回転ボイスレンジ
        // (degree)
        private const float c_TorelantSpeedRange = 100f;
        // 最初のスピードセクションの最適速度値
        // (degree)
        private const float c_OptimalSpeedCenterInitial = 480f;
        // 最適速度値最大値
        private const float c_OptimalSpeedCenterMax = 10.4f * 100f;
        // 最適速度値最小値
        private const float c_OptimalSpeedCenterMin = 4.0f * 100f;
        // 最適速度値の最大偏差
        private const float c_FlatSectionSpeedOffsetMax = 5f * 100f;
        // 最適速度値の最小偏差
        private const float c_FlatSectionSpeedOffsetMin = 3f * 100f;
        // スピードセクション長さの最大（粉砕量）
        private const float c_FlatSectionLengthMax = 30f;
        // スピードセクション長さの最小（粉砕量）
        private const float c_FlatSectionLengthMin = 10f;
        // スピードセクション間の最適速度値遷移区間の長さ（粉砕量）
        private const float c_TransitionSectionLength = 20f;

        /// <summary>
        /// 粉砕済みの量
        /// </summary>
        private float m_MilledAmount;

        /// <summary>
        /// 次スピードセクションの区間終了時の粉砕必要量
        /// </summary>
        private float m_FlatSectionNextEndAmount;

        /// <summary>
        /// 直前のスピードセクションの最適値
        /// </summary>
        private float m_PrevFlatSectionOptimalSpeedCenter;

        /// <summary>
        /// 次のスピードセクションの最適値
        /// </summary>
        private float m_NextFlatSectionOptimalSpeedCenter;

        private readonly float m_BeanAmount;
        private readonly float m_SpeedBonusRate;

        private float GetFlatSectionLength()
        {
            return Random.Range(c_FlatSectionLengthMin, c_FlatSectionLengthMax);
        }

        public float OptimalSpeedRange
        {
            // Only the optimal band widens with the speed bonus; a rate of 1.2 gives ranges of 60
            // and 120.
            get => c_OptimalSpeedRange * m_SpeedBonusRate;
        }

        public float TorelantSpeedRange
        {
            get => c_TorelantSpeedRange * m_SpeedBonusRate;
        }

        public float OptimalFastSpeedCenter
        {
            // The slow and fast centers sit 100 from the optimal center, using the unscaled
            // tolerant range, and their ranges ignore the bonus.
            get => OptimalSpeedCenter + c_TorelantSpeedRange;
        }

        public float OptimalSlowSpeedCenter
        {
            get => OptimalSpeedCenter - c_TorelantSpeedRange;
        }

        public float OptimalFastSpeedRange
        {
            get => c_OptimalSpeedRange;
        }

        public float TorelantFastSpeedRange
        {
            get => c_TorelantSpeedRange;
        }

        public float OptimalSlowSpeedRange
        {
            get => c_OptimalSpeedRange;
        }

        public float TorelantSlowSpeedRange
        {
            get => c_TorelantSpeedRange;
        }

        public float OptimalSpeedCenter { get; private set; }

        public MillingEfficiency(float beanAmount, float optimalSpeedBonusPercentage)
        {
            m_BeanAmount = beanAmount;
            // c_TorelantSpeedRange is 100, so a bonus of 20 percent yields a rate of 1.2.
            m_SpeedBonusRate = 1f + optimalSpeedBonusPercentage / c_TorelantSpeedRange;
            m_MilledAmount = 0f;
            m_PrevFlatSectionOptimalSpeedCenter = c_OptimalSpeedCenterInitial;
            // The first section ends at a random 10 to 30, and the center holds at 480 until then.
            m_NextFlatSectionOptimalSpeedCenter = GetNextFlatSectionOptimalSpeedCenter(m_PrevFlatSectionOptimalSpeedCenter);
            m_FlatSectionNextEndAmount = GetFlatSectionLength();
            OptimalSpeedCenter = m_PrevFlatSectionOptimalSpeedCenter;
        }

        private float GetNextFlatSectionOptimalSpeedCenter(float baseCenter)
        {
            bool isUp;
            // The direction is forced near the limits and random otherwise. From 480, 480 − 300 ≤
            // 400 forces an upward move, and 480 + 500 < 1040 gives a new center of 780 to 980.
            if (baseCenter + c_FlatSectionSpeedOffsetMin >= c_OptimalSpeedCenterMax)
            {
                isUp = false;
            }
            else if (baseCenter - c_FlatSectionSpeedOffsetMin <= c_OptimalSpeedCenterMin)
            {
                isUp = true;
            }
            else
            {
                isUp = Random.Range(0, 2) == 0;
            }
            if (isUp)
            {
                // When a full 500 step would pass a limit, the new center is drawn between the 300
                // step and the limit instead, so it never leaves 400 to 1040. For example, from
                // 800 going down it lands between 400 and 500.
                if (baseCenter + c_FlatSectionSpeedOffsetMax >= c_OptimalSpeedCenterMax)
                {
                    return Random.Range(baseCenter + c_FlatSectionSpeedOffsetMin, c_OptimalSpeedCenterMax);
                }
                return baseCenter + Random.Range(c_FlatSectionSpeedOffsetMin, c_FlatSectionSpeedOffsetMax);
            }
            else
            {
                if (baseCenter - c_FlatSectionSpeedOffsetMax <= c_OptimalSpeedCenterMin)
                {
                    return Random.Range(baseCenter - c_FlatSectionSpeedOffsetMin, c_OptimalSpeedCenterMin);
                }
                return baseCenter - Random.Range(c_FlatSectionSpeedOffsetMin, c_FlatSectionSpeedOffsetMax);
            }
        }

        public float GetEfficiency(float speed)
        {
            // Efficiency is 1 within OptimalSpeedRange of the center and falls linearly to 0 at
            // TorelantSpeedRange. With ranges of 50 and 100, a speed 75 off gives 0.5.
            return 1f - Mathf.Clamp01((Mathf.Abs(speed - OptimalSpeedCenter) - OptimalSpeedRange) / (TorelantSpeedRange - OptimalSpeedRange));
        }

        public float GetMillAmountPerDegree(float speed)
        {
            float efficiency = GetEfficiency(speed);
            // Blends the per-degree yield between 1/72 at full efficiency and 1/144 at zero; at
            // 0.5 it is 1/96.
            return c_EfficiencyMax * efficiency + c_EfficiencyMin * (1f - efficiency);
        }

        public void SetProgress(float milledAmount)
        {
            m_MilledAmount = milledAmount;

            if (m_MilledAmount > m_FlatSectionNextEndAmount)
            {
                if (m_MilledAmount < m_FlatSectionNextEndAmount + c_TransitionSectionLength)
                {
                    // This is an eased blend toward the next center. With the section ending at
                    // 20, a milled amount of 30 sits halfway through the transition.
                    var rate = TweenUtil.AccelDecel((m_MilledAmount - m_FlatSectionNextEndAmount) / c_TransitionSectionLength);
                    OptimalSpeedCenter = m_PrevFlatSectionOptimalSpeedCenter * (1f - rate) + m_NextFlatSectionOptimalSpeedCenter * rate;
                }
                else
                {
                    // After the transition, the target becomes the current center and a new target
                    // is drawn. The section end moves forward by 20 plus a new flat length, and
                    // only one section is advanced per call.
                    m_PrevFlatSectionOptimalSpeedCenter = m_NextFlatSectionOptimalSpeedCenter;
                    m_NextFlatSectionOptimalSpeedCenter = GetNextFlatSectionOptimalSpeedCenter(m_PrevFlatSectionOptimalSpeedCenter);
                    m_FlatSectionNextEndAmount += c_TransitionSectionLength + GetFlatSectionLength();
                    OptimalSpeedCenter = m_PrevFlatSectionOptimalSpeedCenter;
                }
            }
        }
    }
}
