/*
 * Carries one damage report and a world position for damage display, under one of three type
 * strings.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 伤害显示事件
    /// </summary>
    public class DamageEvent : BaseEvent
    {
        public const string MONSTER_BATTLE_DAMAGE = "monsterBattleDamage";
        public const string HERO_BATTLE_DAMAGE = "heroBattleDamage";
        
        public const string BOSS_BATTLE_DAMAGE = "BossBattleDamage";
        
        public DamageReport DamageReport;

        public Vector3 Position;

        public DamageEvent(string type, object evtObject) : base(type, evtObject)
        { }

        /// <summary>
        /// Passes null to the base, so the payload lives only in DamageReport and Position.
        /// </summary>
        public DamageEvent(string type, DamageReport damageReport, Vector3 position) : base(type, null)
        {
            DamageReport = damageReport;
            Position = position;
        }
    }
}
