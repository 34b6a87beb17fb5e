/*
 * Converts milling speed into taste changes. Each update rates the speed against the efficiency's
 * optimal, slow and fast bands and pushes the ratings into three smoothed states. It then
 * integrates the ratings, weighted by the amount milled in that step. The optimal integral drives
 * quality, fast drives fruitiness and bitterness, and slow drives acidity and body. The capped
 * scores are scaled by ITasteBonus percentages, offset by AddBonus totals, and written into
 * Difference.
 */
using UnityEngine;

namespace Fensalix.Coffee.Model
{
    internal sealed class MillingCoffeeTaste : IMillingCoffeeTaste
    {
        private const float c_IntegralQualityMax = 300f;
        private const float c_IntegralFruitinessMax = 180f;
        private const float c_IntegralAcidityMax = 180f;
        private const float c_IntegralBitternessMax = 180f;
        private const float c_IntegralBodyMax = 180f;

        private const float c_QualityMax = 0.5f;
        private const float c_FruitinessMax = 0.5f;
        private const float c_AcidityMax = 0.5f;
        private const float c_BitternessMax = 0.5f;
        private const float c_BodyMax = 0.5f;

        public IMillingCoffeeState State => m_State;
        public IMillingCoffeeState SlowState => m_SlowState;
        public IMillingCoffeeState FastState => m_FastState;
        public ICoffeeTaste Difference => m_Difference;

        private MillingCoffeeState m_State;
        private MillingCoffeeState m_SlowState;
        private MillingCoffeeState m_FastState;

        private CoffeeTaste m_Difference;

        private float m_BonusQuality;
        private float m_BonusFruitiness;
        private float m_BonusAcidity;
        private float m_BonusBitterness;
        private float m_BonusBody;

        private float m_OptimalIntegral;
        private float m_SlowIntegral;
        private float m_FastIntegral;

        private readonly IMillingEfficiency m_Efficiency;
        private readonly ITasteBonus m_TasteBonus;

        public MillingCoffeeTaste(IMillingEfficiency efficiency, ITasteBonus tasteBonus)
        {
            m_Efficiency = efficiency;
            m_TasteBonus = tasteBonus;
            m_Difference = new CoffeeTaste();
            m_State = new MillingCoffeeState();
            m_SlowState = new MillingCoffeeState();
            m_FastState = new MillingCoffeeState();
        }

        public void Update(float deltaSeconds, float milledAmount, float millingSpeed)
        {
            // The rating forms a plateau: it is 1 within the optimal range of the center and falls
            // linearly to 0 at the tolerant range. With MillingEfficiency's base ranges of 50 and
            // 100, a speed 30 off gives 1.4, clamped to 1; 75 off gives 0.5; and 100 off gives 0.
            // The tolerant range must exceed the optimal one, or the divisor is zero or negative.
            float half = 1f / (m_Efficiency.TorelantSpeedRange - m_Efficiency.OptimalSpeedRange);
            float rawRatio = (m_Efficiency.TorelantSpeedRange - Mathf.Abs(millingSpeed - m_Efficiency.OptimalSpeedCenter)) * half;
            float ratio = Mathf.Clamp01(rawRatio);

            // With base ranges, MillingEfficiency places the slow and fast centers 100 below and
            // above the optimal one. A speed exactly there rates full slow or fast and zero
            // optimal.
            float halfSlow = 1f / (m_Efficiency.TorelantSlowSpeedRange - m_Efficiency.OptimalSlowSpeedRange);
            float rawRatioSlow = (m_Efficiency.TorelantSlowSpeedRange - Mathf.Abs(millingSpeed - m_Efficiency.OptimalSlowSpeedCenter)) * halfSlow;
            float ratioSlow = Mathf.Clamp01(rawRatioSlow);

            float halfFast = 1f / (m_Efficiency.TorelantFastSpeedRange - m_Efficiency.OptimalFastSpeedRange);
            float rawRatioFast = (m_Efficiency.TorelantFastSpeedRange - Mathf.Abs(millingSpeed - m_Efficiency.OptimalFastSpeedCenter)) * halfFast;
            float ratioFast = Mathf.Clamp01(rawRatioFast);

            // The flags come from the unclamped ratio, so they mark speeds inside the optimal
            // range.
            m_State.Update(
                deltaSeconds,
                rawRatio >= 1f,
                ratio);

            m_SlowState.Update(
                deltaSeconds,
                rawRatioSlow >= 1f,
                ratioSlow);

            m_FastState.Update(
                deltaSeconds,
                rawRatioFast >= 1f,
                ratioFast);

            // Because the integrals are weighted by milled amount, time spent not milling adds
            // nothing.
            m_OptimalIntegral += ratio * milledAmount;
            m_SlowIntegral += ratioSlow * milledAmount;
            m_FastIntegral += ratioFast * milledAmount;

            // Quality caps at 0.5 once the optimal integral reaches 150; the other four scores cap
            // at 0.5 at 90.
            float qualityScore = Mathf.Clamp(m_OptimalIntegral / c_IntegralQualityMax, 0f, c_QualityMax);
            float fruitinessScore = Mathf.Clamp(m_FastIntegral / c_IntegralFruitinessMax, 0f, c_FruitinessMax);
            float acidityScore = Mathf.Clamp(m_SlowIntegral / c_IntegralAcidityMax, 0f, c_AcidityMax);
            float bitternessScore = Mathf.Clamp(m_FastIntegral / c_IntegralBitternessMax, 0f, c_BitternessMax);
            float bodyScore = Mathf.Clamp(m_SlowIntegral / c_IntegralBodyMax, 0f, c_BodyMax);

            // Bonuses apply after the cap, so a bonus of 20 lifts 0.5 to 0.6.
            fruitinessScore = fruitinessScore * (100 + m_TasteBonus.FruitinessBonus) / 100f;
            acidityScore = acidityScore * (100 + m_TasteBonus.AcidityBonus) / 100f;
            bitternessScore = bitternessScore * (100 + m_TasteBonus.BitternessBonus) / 100f;
            bodyScore = bodyScore * (100 + m_TasteBonus.BodyBonus) / 100f;

            // Quality gains a percentage of each scaled score; for example, 10 on an acidity of
            // 0.6 adds 0.06.
            qualityScore += fruitinessScore * m_TasteBonus.QualityBonusByFruitiness / 100f;
            qualityScore += acidityScore * m_TasteBonus.QualityBonusByAcidity / 100f;
            qualityScore += bitternessScore * m_TasteBonus.QualityBonusByBitterness / 100f;
            qualityScore += bodyScore * m_TasteBonus.QualityBonusByBody / 100f;

            m_Difference.Quality = qualityScore + m_BonusQuality;
            m_Difference.Fruitiness = fruitinessScore + m_BonusFruitiness;
            m_Difference.Acidity = acidityScore + m_BonusAcidity;
            m_Difference.Bitterness = bitternessScore + m_BonusBitterness;
            m_Difference.Body = bodyScore + m_BonusBody;
        }

        public void AddBonus(ICoffeeTaste coffeeTaste)
        {
            // Bonuses accumulate across calls, and the totals show up in Difference from the next
            // Update.
            m_BonusQuality += coffeeTaste.Quality;
            m_BonusFruitiness += coffeeTaste.Fruitiness;
            m_BonusAcidity += coffeeTaste.Acidity;
            m_BonusBitterness += coffeeTaste.Bitterness;
            m_BonusBody += coffeeTaste.Body;
        }
    }
}
