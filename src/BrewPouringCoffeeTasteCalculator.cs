/*
 * Turns the dripper water level during pouring into taste changes. Each update rates the level
 * against three bands: optimal around 20, screw around 14 and flood around 26. It stores each
 * rating as a state and integrates the ratings over time. The optimal integral drives quality,
 * screw drives fruitiness and acidity, and flood drives bitterness and body. The capped scores are
 * scaled by ITasteBonus percentages, offset by bonuses gathered through AddBonus, and written into
 * Difference.
 */
using UnityEngine;

namespace Fensalix.Coffee.Model
{
    internal sealed class BrewPouringCoffeeTasteCalculator : IBrewCoffeeTasteCalculator
    {
        public IBrewCoffeeState State => m_State;
        public IBrewCoffeeState ScrewState => m_ScrewState;
        public IBrewCoffeeState FloodState => m_FloodState;
        public ICoffeeTaste Difference => m_Difference;

        private readonly ITasteBonus m_TasteBonus;

        private float m_DripperTorelantRange = c_DripperTorelantRangeOrigin;

        private const float c_DripperOptimalAmount = 20f;
        private const float c_DripperOptimalRange = 3f;

        private const float c_DripperTorelantRangeOrigin = 6f;

        private const float c_DripperScrewOptimalAmount = c_DripperOptimalAmount - c_DripperTorelantRangeOrigin;
        private const float c_DripperScrewOptimalRange = c_DripperOptimalRange;
        private const float c_DripperScrewTorelantRange = c_DripperTorelantRangeOrigin;

        private const float c_DripperFloodOptimalAmount = c_DripperOptimalAmount + c_DripperTorelantRangeOrigin;
        private const float c_DripperFloodOptimalRange = c_DripperOptimalRange;
        private const float c_DripperFloodTorelantRange = c_DripperTorelantRangeOrigin;

        private BrewCoffeeState m_State = new BrewCoffeeState();
        private BrewCoffeeState m_ScrewState = new BrewCoffeeState();
        private BrewCoffeeState m_FloodState = new BrewCoffeeState();

        private float m_BonusQuality;
        private float m_BonusFruitiness;
        private float m_BonusAcidity;
        private float m_BonusBitterness;
        private float m_BonusBody;

        private CoffeeTasteDifference m_Difference = new CoffeeTasteDifference();

        private const float c_IntegralQualityMax = 200f;
        private const float c_IntegralFruitinessMax = 200f;
        private const float c_IntegralAcidityMax = 200f;
        private const float c_IntegralBitternessMax = 200f;
        private const float c_IntegralBodyMax = 200f;

        private const float c_QualityMax = 0.75f;
        private const float c_FruitinessMax = 0.75f;
        private const float c_AcidityMax = 0.75f;
        private const float c_BitternessMax = 0.75f;
        private const float c_BodyMax = 0.75f;

        private float m_WaterScrewIntegral;
        private float m_WaterFloodIntegral;
        private float m_WaterOptimalIntegral;

        private bool m_isTasteChangeStarted;

        public BrewPouringCoffeeTasteCalculator(int rangeBonusPercentage, ITasteBonus tasteBonus)
        {
            m_TasteBonus = tasteBonus;
            // Only the optimal band widens: a bonus of 50 turns the tolerance of 6 into 9, while
            // the screw and flood bands keep 6.
            m_DripperTorelantRange = m_DripperTorelantRange * (100f + rangeBonusPercentage) / 100f;
        }

        public void Update(float dripperWaterAmount, float pouringSpeed, float deltaSeconds)
        {
            // half makes the rating reach the full tolerance at 3 from the center. With tolerance
            // 6, half is 2, so a level of 20 gives 12, clamped to 6 (optimal); 24 gives 4
            // (optimality 0.67); and 26 or beyond gives 0. The tolerance must stay above 3,
            // because at exactly 3 the divisor is zero.
            float half = 1f / (1f - c_DripperOptimalRange / m_DripperTorelantRange);
            float ratioOptimal = Mathf.Clamp((m_DripperTorelantRange - Mathf.Abs(dripperWaterAmount - c_DripperOptimalAmount)) * half, 0f, m_DripperTorelantRange);

            float halfScrew = 2f;
            // Same shape with a fixed factor of 2: the full rating of 6 holds within 3 of 14 and
            // falls to 0 at 8 or 20.
            float rawRatioScrew = (c_DripperScrewTorelantRange - Mathf.Abs(dripperWaterAmount - c_DripperScrewOptimalAmount)) * halfScrew;
            float ratioScrew = Mathf.Clamp(rawRatioScrew, 0f, c_DripperScrewTorelantRange);

            float halfFlood = 2f;
            // Mirrors the screw band around 26, reaching 0 at 20 and 32.
            float rawRatioFlood = (c_DripperFloodTorelantRange - Mathf.Abs(dripperWaterAmount - c_DripperFloodOptimalAmount)) * halfFlood;
            float ratioFlood = Mathf.Clamp(rawRatioFlood, 0f, c_DripperFloodTorelantRange);

            // Nothing changes until the level first enters the optimal tolerance, which means
            // above 14 with the default range. After that the flag stays set even if the level
            // leaves the band.
            if (!m_isTasteChangeStarted && ratioOptimal > 0f)
            {
                m_isTasteChangeStarted = true;
            }

            if (m_isTasteChangeStarted)
            {
                m_State.SetState(
                    ratioOptimal >= m_DripperTorelantRange,
                    ratioOptimal / m_DripperTorelantRange);

                m_ScrewState.SetState(
                    rawRatioScrew >= c_DripperScrewTorelantRange,
                    ratioScrew / c_DripperScrewTorelantRange);

                m_FloodState.SetState(
                    rawRatioFlood >= c_DripperFloodTorelantRange,
                    ratioFlood / c_DripperFloodTorelantRange);

                // Ratings top out at the tolerance, so with defaults each integral grows by at
                // most 6 per second. Quality hits its 0.75 cap at 150, after 25 seconds at full
                // rating.
                m_WaterOptimalIntegral += ratioOptimal * deltaSeconds;
                m_WaterScrewIntegral += ratioScrew * deltaSeconds;
                m_WaterFloodIntegral += ratioFlood * deltaSeconds;

                float qualityScore = Mathf.Clamp(m_WaterOptimalIntegral / c_IntegralQualityMax, 0f, c_QualityMax);
                float fruitinessScore = Mathf.Clamp(m_WaterScrewIntegral / c_IntegralFruitinessMax, 0f, c_FruitinessMax);
                float acidityScore = Mathf.Clamp(m_WaterScrewIntegral / c_IntegralAcidityMax, 0f, c_AcidityMax);
                float bitternessScore = Mathf.Clamp(m_WaterFloodIntegral / c_IntegralBitternessMax, 0f, c_BitternessMax);
                float bodyScore = Mathf.Clamp(m_WaterFloodIntegral / c_IntegralBodyMax, 0f, c_BodyMax);


                // Percentage bonuses apply after the cap, so a bonus of 20 lifts a capped 0.75 to
                // 0.9.
                fruitinessScore = fruitinessScore * (100 + m_TasteBonus.FruitinessBonus) / 100f;
                acidityScore = acidityScore * (100 + m_TasteBonus.AcidityBonus) / 100f;
                bitternessScore = bitternessScore * (100 + m_TasteBonus.BitternessBonus) / 100f;
                bodyScore = bodyScore * (100 + m_TasteBonus.BodyBonus) / 100f;


                // Quality then gains a percentage of each scaled score; for example, 10 on a
                // fruitiness of 0.9 adds 0.09.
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
        }

        public void AddBonus(ICoffeeTaste coffeeTaste)
        {
            // Bonuses accumulate across calls and are included from the next Update on.
            m_BonusQuality += coffeeTaste.Quality;
            m_BonusFruitiness += coffeeTaste.Fruitiness;
            m_BonusAcidity += coffeeTaste.Acidity;
            m_BonusBitterness += coffeeTaste.Bitterness;
            m_BonusBody += coffeeTaste.Body;
        }
    }
}
