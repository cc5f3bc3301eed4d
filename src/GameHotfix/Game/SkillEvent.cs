/*
 * Holds skill event keys and a payload constructor that stores the SkillData both in Data and in
 * the base event; Data stays null for the type-only constructor.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    /// <summary>
    /// 技能事件派发
    /// </summary>
    public class SkillEvent : BaseEvent
    {
        // 一些战斗中用到的事件常量
        public const string ADD_SKILL_DATA = "addSkillData";
        public const string SKILL_LEVELUP_SUCCESS = "skillLevelUpSuccess";
        
        public SkillData Data { get; }
        public SkillEvent(string type) : base(type) { }

        public SkillEvent(string type, SkillData data) : base(type, data)
        {
            Data = data;
        }
    }
}
