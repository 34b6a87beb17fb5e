/*
 * Public entry point that turns skill parameters into ICoffeeSkillMaster objects while the
 * concrete master classes stay internal. Each method builds a new master and passes its arguments
 * to one constructor unchanged. For the brew masters and the milling acidity, bitterness and body
 * masters, integer arguments are fixed amounts added on each calculation. For those masters,
 * Vector2Int arguments bound the random gap between bonus triggers, and the disposable they return
 * per milling or brewing sequence must be disposed to stop the skill.
 */
using UnityEngine;

namespace Fensalix.Coffee.Model.Skill
{
    public static class CoffeeSkillMasterFactory
    {
        #region Milling

        /// <summary>
        /// 挽く速さにボーナスの効果を持つ技術を作成する
        /// </summary>
        /// <param name="bonusPercentage">ボーナスの効果量の割合</param>
        /// <returns>作成した技術</returns>
        public static ICoffeeSkillMaster CreateMillingSpeedRangeBonusSkill(int bonusPercentage)
        {
            // bonusPercentage is handed unchanged to MillingSpeedRangeBonusMaster; no validation
            // happens here.
            return new MillingSpeedRangeBonusMaster(bonusPercentage);
        }

        /// <summary>
        /// 挽く時にランダムで総合Lvが増加する技術を作成する
        /// </summary>
        /// <param name="rangePercentage">増加量のランダム要素の割合</param>
        public static ICoffeeSkillMaster CreateMillingQualityBonusSkill(Vector2Int rangePercentage)
        {
            return new MillingQualityBonusMaster(rangePercentage);
        }

        /// <summary>
        /// 挽く時にフルーティー味が増加する技術を作成する
        /// </summary>
        /// <param name="incresePercentage">増加量の割合</param>
        public static ICoffeeSkillMaster CreateMillingFruitinessIncreseSkill(int incresePercentage)
        {
            return new MillingFruitinessIncreseMaster(incresePercentage);
        }

        /// <summary>
        /// 挽く時に酸味が増加する技術を作成する
        /// </summary>
        /// <param name="incresePercentage">増加量の割合</param>
        public static ICoffeeSkillMaster CreateMillingAcidityIncreseSkill(int incresePercentage)
        {
            // The acidity master adds incresePercentage to AcidityBonus on every
            // OnTasteBonusCalculating notification during milling, and returns Disposable.Empty
            // for brewing.
            return new MillingAcidityIncreseMaster(incresePercentage);
        }

        /// <summary>
        /// 挽く時に苦味が増加する技術を作成する
        /// </summary>
        /// <param name="incresePercentage">増加量の割合</param>
        public static ICoffeeSkillMaster CreateMillingBitternessIncreseSkill(int incresePercentage)
        {
            // Works like the acidity skill but raises BitternessBonus during milling.
            return new MillingBitternessIncreseMaster(incresePercentage);
        }

        /// <summary>
        /// 挽く時にボディー味が増加する技術を作成する
        /// </summary>
        /// <param name="incresePercentage">増加量の割合</param>
        public static ICoffeeSkillMaster CreateMillingBodyIncreseSkill(int incresePercentage)
        {
            // Raises BodyBonus by incresePercentage on each milling taste-bonus calculation and
            // does nothing while brewing.
            return new MillingBodyIncreseMaster(incresePercentage);
        }

        #endregion

        #region Brew

        /// <summary>
        /// 注湯の速さにボーナスの効果を持つ技術を作成する
        /// </summary>
        /// <param name="bonusPercentage">注湯の効果量の割合</param>
        /// <returns>作成した技術</returns>
        public static ICoffeeSkillMaster CreateBrewWaterRangeBonusSkill(int bonusPercentage)
        {
            // The master adds bonusPercentage to the Value of each OnWaterRangeBonusCalculating
            // modifier while brewing; for example, 20 raises it by 20 per notification.
            return new BrewWaterRangeBonusMaster(bonusPercentage);
        }

        /// <summary>
        /// 抽出時にランダムで総合Lvが増加する技術を作成する
        /// </summary>
        /// <param name="rangePercentage">増加量のランダム要素の割合</param>
        public static ICoffeeSkillMaster CreateBrewQualityBonusSkill(Vector2Int rangePercentage)
        {
            // Each brewing sequence gets a new instance that passes a 0.1-Quality taste whenever
            // OnOptimalProgressChanged reaches its threshold. Thresholds advance by random gaps in
            // x..y, so a range of (20, 40) first fires somewhere between 20 and 40.
            return new BrewQualityBonusMaster(rangePercentage);
        }

        /// <summary>
        /// 抽出時にフルーティー味が増加する技術を作成する
        /// </summary>
        /// <param name="incresePercentage">増加量の割合</param>
        public static ICoffeeSkillMaster CreateBrewFruitinessIncreseSkill(int incresePercentage)
        {
            // Adds incresePercentage to FruitinessBonus on every brewing taste-bonus calculation,
            // not at random progress points.
            return new BrewFruitinessIncreseMaster(incresePercentage);
        }

        /// <summary>
        /// 抽出時に酸味が増加する技術を作成する
        /// </summary>
        /// <param name="incresePercentage">増加量の割合</param>
        public static ICoffeeSkillMaster CreateBrewAcidityIncreseSkill(int incresePercentage)
        {
            // The AcidityBonus counterpart of the brewing fruitiness increase.
            return new BrewAcidityIncreseMaster(incresePercentage);
        }

        /// <summary>
        /// 抽出時に苦味が増加する技術を作成する
        /// </summary>
        /// <param name="incresePercentage">増加量の割合</param>
        public static ICoffeeSkillMaster CreateBrewBitternessIncreseSkill(int incresePercentage)
        {
            // The BitternessBonus counterpart, active only while brewing.
            return new BrewBitternessIncreseMaster(incresePercentage);
        }

        /// <summary>
        /// 抽出時にボディー味が増加する技術を作成する
        /// </summary>
        /// <param name="incresePercentage">増加量の割合</param>
        public static ICoffeeSkillMaster CreateBrewBodyIncreseSkill(int incresePercentage)
        {
            // The BodyBonus counterpart, active only while brewing.
            return new BrewBodyIncreseMaster(incresePercentage);
        }

        #endregion

        #region Tasting

        /// <summary>
        /// フルーティー味による品質向上技術を作成します。
        /// </summary>
        /// <param name="bonusPercentage">品質向上の割合</param>
        /// <returns>作成した技術</returns>
        public static ICoffeeSkillMaster CreateQualityBonusByFruitinessSkill(int bonusPercentage)
        {
            // The four tasting factories differ only in the master they build, and each forwards
            // bonusPercentage unchanged.
            return new QualityBonusByFruitinessMaster(bonusPercentage);
        }

        /// <summary>
        /// 酸味による品質向上技術を作成します。
        /// </summary>
        /// <param name="bonusPercentage">品質向上の割合</param>
        /// <returns>作成した技術</returns>
        public static ICoffeeSkillMaster CreateQualityBonusByAciditySkill(int bonusPercentage)
        {
            return new QualityBonusByAcidityMaster(bonusPercentage);
        }

        /// <summary>
        /// 苦味による品質向上技術を作成します。
        /// </summary>
        /// <param name="bonusPercentage">品質向上の割合</param>
        /// <returns>作成した技術</returns>
        public static ICoffeeSkillMaster CreateQualityBonusByBitternessSkill(int bonusPercentage)
        {
            return new QualityBonusByBitternessMaster(bonusPercentage);
        }

        /// <summary>
        /// ボディー味による品質向上技術を作成します。
        /// </summary>
        /// <param name="bonusPercentage">品質向上の割合</param>
        /// <returns>作成した技術</returns>
        public static ICoffeeSkillMaster CreateQualityBonusByBodySkill(int bonusPercentage)
        {
            return new QualityBonusByBodyMaster(bonusPercentage);
        }

        #endregion

        #region Start

        /// <summary>
        /// 豆のレベルアップ技術を作成します
        /// </summary>
        /// <param name="beanIndex">ゲーム開始時にレベルが増えた状態になる豆のインデックス</param>
        /// <param name="levelOffset">ゲーム開始時に増えるレベル値</param>
        /// <returns>作成した技術</returns>
        public static ICoffeeSkillMaster CreateBeanLevelUpSkill(int beanIndex, int levelOffset)
        {
            // beanIndex and levelOffset are forwarded in that order. Nothing here checks that the
            // index names an existing bean or that the offset is positive.
            return new BeanLevelUpMaster(beanIndex, levelOffset);
        }

        #endregion

        #region New

        /// <summary>
        /// 豆を挽く時にランダムでフルーティー味が増加する技術を作成する
        /// </summary>
        /// <param name="rangePercentage">増加量のランダム要素の割合</param>
        public static ICoffeeSkillMaster CreateMillingFruitinessBonusSkill(Vector2Int rangePercentage)
        {
            return new MillingFruitinessBonusMaster(rangePercentage);
        }

        /// <summary>
        /// 豆を挽く時にランダムで酸味が増加する技術を作成する
        /// </summary>
        /// <param name="rangePercentage">増加量のランダム要素の割合</param>
        public static ICoffeeSkillMaster CreateMillingAcidityBonusSkill(Vector2Int rangePercentage)
        {
            // Builds a master whose milling instance passes a 0.1-Acidity taste each time
            // OnSlowOptimalProgressChanged reaches its random threshold.
            return new MillingAcidityBonusMaster(rangePercentage);
        }

        /// <summary>
        /// 豆を挽く時にランダムで苦味が増加する技術を作成する
        /// </summary>
        /// <param name="rangePercentage">増加量のランダム要素の割合</param>
        public static ICoffeeSkillMaster CreateMillingBitternessBonusSkill(Vector2Int rangePercentage)
        {
            // The bitterness bonus listens to OnFastOptimalProgressChanged during milling, with
            // thresholds spaced x..y apart.
            return new MillingBitternessBonusMaster(rangePercentage);
        }

        /// <summary>
        /// 豆を挽く時にランダムでボディー味が増加する技術を作成する
        /// </summary>
        /// <param name="rangePercentage">増加量のランダム要素の割合</param>
        public static ICoffeeSkillMaster CreateMillingBodyBonusSkill(Vector2Int rangePercentage)
        {
            // The body bonus uses the slow-progress stream, like acidity, with its own independent
            // threshold.
            return new MillingBodyBonusMaster(rangePercentage);
        }

        /// <summary>
        /// 抽出する時にランダムでフルーティー味が増加する技術を作成する
        /// </summary>
        /// <param name="rangePercentage">増加量のランダム要素の割合</param>
        public static ICoffeeSkillMaster CreateBrewFruitinessBonusSkill(Vector2Int rangePercentage)
        {
            // The brewing fruitiness bonus passes 0.1 Fruitiness each time
            // OnScrewOptimalProgressChanged reaches the instance's threshold.
            return new BrewFruitinessBonusMaster(rangePercentage);
        }

        /// <summary>
        /// 抽出する時にランダムで酸味が増加する技術を作成する
        /// </summary>
        /// <param name="rangePercentage">増加量のランダム要素の割合</param>
        public static ICoffeeSkillMaster CreateBrewAcidityBonusSkill(Vector2Int rangePercentage)
        {
            // Shares the screw stream with the fruitiness bonus but keeps its own threshold, so
            // the two can fire at different points.
            return new BrewAcidityBonusMaster(rangePercentage);
        }

        /// <summary>
        /// 抽出する時にランダムで苦味が増加する技術を作成する
        /// </summary>
        /// <param name="rangePercentage">増加量のランダム要素の割合</param>
        public static ICoffeeSkillMaster CreateBrewBitternessBonusSkill(Vector2Int rangePercentage)
        {
            // Passes 0.1 Bitterness for each threshold reached on OnFloodOptimalProgressChanged.
            return new BrewBitternessBonusMaster(rangePercentage);
        }

        /// <summary>
        /// 抽出する時にランダムでボディー味が増加する技術を作成する
        /// </summary>
        /// <param name="rangePercentage">増加量のランダム要素の割合</param>
        public static ICoffeeSkillMaster CreateBrewBodyBonusSkill(Vector2Int rangePercentage)
        {
            // Passes 0.1 Body for each threshold reached on the flood stream; a range of (0, 0)
            // fires on every notification with a non-negative value.
            return new BrewBodyBonusMaster(rangePercentage);
        }
        #endregion
    }
}
