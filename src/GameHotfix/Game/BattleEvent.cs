/*
 * Defines the type strings and payload fields for battle events. Each constant is passed to
 * BaseEvent as the event's type string. The constructor used decides whether the event carries a
 * unit object, a unit id, or neither. Buff and Skill are public fields that no constructor sets,
 * so the sender fills them in after creating the event.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 战斗相关事件
    /// </summary>
    public class BattleEvent : BaseEvent
    {
        // 一些战斗中用到的事件常量
        public const string ADD_MONSTER_UNIT = "addMonsterUnit";
        public const string REMOVE_MONSTER_UNIT = "removeMonsterUnit";
        public const string ADD_HERO_UNIT = "addHeroUnit";
        public const string ADD_BULLET_UNIT = "addBulletUnit";
        public const string REMOVE_BULLET_UNIT = "removeBulletUnit";

        public const string SCENE_UNIT_DEATH = "sceneUnitDeath";
        
        // 战备把道具加到技能栏
        public const string ADD_SKILL_ITEMS = "addSkillItems";
        
        // 战斗结算
        public const string ADD_SKILL_GOLD = "addSkillGold";
        public const string ADD_SKILL_ROGUE = "addSkillRogue";
        public const string ADD_SKILL_HP_PICK = "addSkillHpPick";
        
        //当前战斗的回合切换(波数)
        public const string Battle_ROUND_CHANGE = "battleRoundChange";

        //箭头指引 有怪物出现在屏幕中
        public const string ADD_MONSTER_TO_STAGE = "addMonsterToStage";

        // 英雄属性变化
        public const string GLOBAL_ATTRIBUTE_CHANGE = "globalAttributeChange";
        //战斗中 经验变化
        public const string BATTLE_EXP_CHANGE = "battleExpChange";
        //战斗中 等级变化
        public const string BATTLE_LEVEL_CHANGE = "battleLevelChange";
        //战斗中 金币变化
        public const string BATTLE_GOLD_CHANGE = "battleGoldChange";
        
        public const string ADD_BOSS_TO_STAGE = "addBossToStage";
        
        /// <summary>
        ///英雄复活
        /// </summary>
        public const string HERO_RELIVE_SUCCESS = "heroReliveSuccess";
        
        /// <summary>
        /// buff添加到单位身上
        /// </summary>
        public const string SCENE_UNIT_ADD_BUFF = "sceneUnitAddBuff";
        
        /// <summary>
        /// 子弹伤害命中怪物
        /// </summary>
        public const string SKILL_DAMAGE_HIT_MONSTER = "skillDamageHitMonster";

        /// <summary>
        /// Set only by the UnitDataBase constructor; it stays null for events built from a type
        /// alone or from an id.
        /// </summary>
        public UnitDataBase Unit { get; }
        /// <summary>
        /// Set only by the id constructor and stays 0 otherwise, so a handler must know which
        /// constructor its event type uses.
        /// </summary>
        public long UnitId { get; }

        /// <summary>
        /// Not set by any constructor; it stays null unless the sender assigns it after creating
        /// the event.
        /// </summary>
        public BuffData Buff;

        public SkillData Skill;

        public BattleEvent(string type) : base(type)
        {
        }


        public BattleEvent(string type,UnitDataBase unit) : base(type,unit)
        {
            Unit = unit;
        }

        public BattleEvent(string type, long unitId) : base(type, unitId)
        {
            UnitId = unitId;
        }
    }
}
