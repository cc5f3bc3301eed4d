/*
 * Holds one skill's config at its current level: the base SkillDef row found by skill id and a
 * SkillLevelDef row looked up per level. Most properties read the current rows live, while
 * SkillTime, SkillCD and DamageTime are copies refreshed after each successful level lookup. The
 * constructor takes the level from RogueModel when it knows the skill, and RefreshLevel and
 * LevelUp later switch rows. ParseSkillLevelConfig leaves the previous row in place when a level
 * has no config.
 */
using System.Collections.Generic;
using GameInit.Framework;

namespace GameHotfix.Game
{
    /// <summary>
    /// 技能数据
    /// </summary>
    public class SkillData
    {
        private readonly int _skillId;
        private int _level;
        /// <summary>
        /// exel 配置描述
        /// </summary>
        private SkillDef _skillDef;

        private SkillLevelDef _skillLevelDef;
        
        // 对怪物的伤害系数;
        private List<float> _monsterTypeDamageRate;

        // 技能具有的属性
        private Dictionary<int, float> _skillAttribution;

        /// <summary>
        /// 进阶技能id  有些技能 升级最高级 ，则进阶,读配置表
        /// </summary>
        public int UltimateSkillID => _skillDef.UltimateSkillID;
        
        public int ID => _skillId;
        
        /// <summary>
        /// 肉鸽的类型
        /// </summary>
        public RogueType SkillRogueType { get; private set; }
        public SkillType SkillType { get; private set; }

        /// <summary>
        /// The only member here that tolerates a missing SkillDef; the other _skillDef and
        /// _skillLevelDef reads assume ParseConfig found both rows.
        /// </summary>
        public string SkillAudio => _skillDef?.SkillAudio;
        
        public float SkillTime { get; private set; }
        
        public float SkillCD { get; private set; }
        
        public float DamageTime { get; private set; }
        public string SkillHitAudio => _skillDef.SkillHitAudio;
        /// <summary>
        /// 蓄力时间
        /// </summary>
        public float TwiningTime => _skillLevelDef.TwiningTime;

        /// <summary>
        /// 眩晕时间
        /// </summary>
        public float VertigoTime => _skillLevelDef.VertigoTime;

        /// <summary>
        /// 被击退距离
        /// </summary>
        public float HitBackLen => _skillLevelDef.HitBackLen;

        /// <summary>
        /// 单轮触发次数
        /// </summary>
        public int RoundTriggerTimes => _skillLevelDef.RoundTriggerTimes;

        /// <summary>
        /// Times are copied as snapshots of the current level; RefreshLevel and LevelUp copy them again.
        /// </summary>
        public void ParseSkillTime()
        {
            SkillTime = _skillLevelDef.SkillTime;
            SkillCD = _skillLevelDef.SkillCD;
            DamageTime = _skillLevelDef.DamageTime;
        }
        /// <summary>
        /// 技能附带的buffs
        /// </summary>
        public List<int> Buffs { get; private set; }
        /// <summary>
        /// 技能附带的拾取物品buff
        /// </summary>
        public List<int> FetchBuffs { get; private set; }

        /// <summary>
        /// 拾取buff加成伤害
        /// </summary>
        public float FetchBuffAddDamage { get; private set; }

        /// <summary>
        /// 播放的特效
        /// </summary>
        public string SkillEffect => _skillDef.Effect;
        
        /// <summary>
        /// 攻击关键帧特效
        /// </summary>
        public string AttackPointEffect => _skillDef.AttackPointEffect;

        /// <summary>
        /// Returns the dictionary itself, so a caller that changes it changes this skill's
        /// attributes until the next level lookup replaces it.
        /// </summary>
        public Dictionary<int, float> Attribution => _skillAttribution;

        /// <summary>
        /// 技能伤害加成
        /// </summary>
        public float SkillDamageAddRate => _skillLevelDef.Damage;

        
        
        // 攻击计时缩短技能cd类型配置
        public float ReduceCDType => _skillDef.ReduceCDType; 
        
        /// <summary>
        /// 子弹伤害类型 
        /// </summary>
        public int BulletDamageType => _skillDef.BulletDamageType;
        public string BulletHitEffect => _skillDef.HitEffect;

        public int BulletType => _skillDef.BulletType;
        /// <summary>
        /// 子弹资源文件
        /// </summary>
        public string BulletRes => _skillDef.BulletRes;
        /// <summary>
        /// 子弹运动速度,格子数 / 秒
        /// </summary>
        public float BulletSpeed => _skillLevelDef.BulletSpeed;
        /// <summary>
        /// 子弹攻击最大范围，格子数
        /// </summary>
        public float BulletRange => _skillLevelDef.BulletRange;
        /// <summary>
        /// 子弹发射次数
        /// </summary>
        public int BulletCount => _skillLevelDef.BulletCount;
        /// <summary>
        /// 子弹发射间隔
        /// </summary>
        public float BulletInterval => _skillLevelDef.BulletInterval;

        /// <summary>
        /// 技能的伤害半径
        /// </summary>
        public float DamageRadius => _skillLevelDef.Radius;
        
                
        /// <summary>
        /// 技能的伤害区间宽
        /// </summary>
        public float DamageWidth => _skillLevelDef.Width;
        
        /// <summary>
        /// 技能的伤害区间长
        /// </summary>
        public float DamageHeight => _skillLevelDef.Height;
        /// <summary>
        /// 技能的特效区间半径
        /// </summary>
        public float EffectRadius => _skillLevelDef.EffectRadius;
        
                
        /// <summary>
        /// 技能的特效区间宽
        /// </summary>
        public float EffectWidth => _skillLevelDef.EffectWidth;
        
        /// <summary>
        /// 技能的特效区间长
        /// </summary>
        public float EffectHeight => _skillLevelDef.EffectHeight;
        
        /// <summary>
        /// 召唤技能出现数量
        /// </summary>
        public float SummonCount => _skillLevelDef.SummonCount;
        
        /// <summary>
        /// 召唤技能出现数量角度
        /// </summary>
        public float SummonAngle => _skillLevelDef.SummonAngle;
        
        /// <summary>
        /// 召唤技能出现ID
        /// </summary>
        public int SummonConfigId => _skillLevelDef.SummomConfigID;

        public int Level => _level;

        //技能配置
        public SkillData(int skillId,int level = 1)
        {
            _skillId = skillId;
            _level = level;

            // A level held by RogueModel overrides the level argument.
            var skillItem = RogueModel.Instance.GetRogue(skillId);
            if (skillItem != null)
            {
                _level = skillItem.Level;
            }
            
            ParseConfig();
        }
        /// <summary>
        /// 解析配置数据
        /// </summary>
        private void ParseConfig()
        {
            _skillDef = SkillConfig.Get(_skillId);
            if (_skillDef == null)
            {
                Logger.LogError("SkillData.ParseConfig() => 技能id找不到配置数据,skill id:" + _skillId);
                // When the skill id has no config, type, level row and times all stay at their
                // defaults.
                return;
            }

            SkillType = (SkillType)_skillDef.EffectType;
            // Both enum values are plain casts of config ints, and SkillFactory picks the action
            // class from SkillType.
            SkillRogueType = (RogueType)_skillDef.Type;
            ParseSkillLevelConfig();
            ParseSkillTime();
        }

        private bool ParseSkillLevelConfig()
        {
            // Level rows are keyed as skillId * 100 + level: skill 1203 at level 2 reads row
            // 120302, so ids stay distinct only while level is below 100.
            int configId = _skillId * 100 + _level;
            SkillLevelDef skillLevelDef = SkillLevelConfig.Get(configId);
            if (skillLevelDef == null)
            {
                Logger.LogMagenta("SkillData.ParseSkillLevelConfig() => 技能等级找不到配置数据, skillId:" + _skillId + ", 等级：" + _level, false);
                // _skillLevelDef and every value parsed from it keep the previous level's data
                // when this returns false.
                return false;
            }
            
            _skillLevelDef = skillLevelDef;
                
            // Holds one damage rate per monster type, indexed by type in GetMaxHpDamage.
            _monsterTypeDamageRate = _skillLevelDef.MonsterType.ToListFloat('|');
            _skillAttribution = AttributeModel.ParseAttrStr(_skillDef.AttrKey,_skillLevelDef.AttrValue);
            
            // Buffs is assigned only when the new row has a valid string; otherwise it keeps its
            // earlier value, which is null until some level sets it.
            if(_skillLevelDef.Buffs.IsValid()) 
                Buffs = _skillLevelDef.Buffs.ToListInt(',');
           

            // The literal "0" also counts as no fetch buffs, and FetchBuffAddDamage is set only
            // together with a fetch buff list.
            if (_skillLevelDef.FetchBuffs.IsValid() && _skillLevelDef.FetchBuffs != "0")
            {
                FetchBuffs = _skillLevelDef.FetchBuffs.ToListInt(',');
                FetchBuffAddDamage = _skillLevelDef.AddDamage;
            }

            return true;
        }

        /// <summary>
        /// 根据怪物类型伤害系数
        /// </summary>
        /// <param name="type"></param>
        /// <param name="maxHpDamageRate"></param>
        /// <returns></returns>
        public bool GetMaxHpDamage(int type, out float maxHpDamageRate)
        {
            maxHpDamageRate = 0f;

            // Returns false with a rate of 0 when there is no list or type is past its end; with
            // rates [0, 0.1, 0.2], type 2 yields 0.2.
            if (_monsterTypeDamageRate == null || type >= _monsterTypeDamageRate.Count) return false;

            maxHpDamageRate = _monsterTypeDamageRate[type];
            return true;

        }

        public void RefreshLevel(int level)
        {
            // Setting the same level skips the lookup entirely.
            if(_level == level)
                return;

            // The new level stays even if its row is missing. Level-based values then still come
            // from the previous row, and the times are recopied only on success.
            _level = level;
            if (ParseSkillLevelConfig()) ParseSkillTime();
            
        }

        /// <summary>
        /// 技能升级
        /// </summary>
        public bool LevelUp()
        {
            // The level is raised first because ParseSkillLevelConfig builds its row id from
            // _level. A missing row rolls it back, so level 5 with no row for 6 stays 5 and
            // returns false.
            _level += 1;
            if (!ParseSkillLevelConfig())
            {
                _level -= 1;
                return false;
            }
            ParseSkillTime();

            return true;
        }
    }
}
