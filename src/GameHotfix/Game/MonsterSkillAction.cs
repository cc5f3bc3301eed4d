/*
 * Monster attack skill: on each damage trigger, the monster found by _attackId attacks the hero.
 * With no bullet resource, it deals damage computed from both fighters' data directly; otherwise
 * it fires a bullet at the hero's position. Nothing happens if the monster or the hero is missing
 * or dead.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class MonsterSkillAction : SkillActionBase
    {
        public MonsterSkillAction(SkillData data) : base(data)
        {
        }

        protected override void OnDamageTrigger()
        {
            var attacker = Singleton<BattleManager>.Instance.GetMonsterByUID(_attackId);
            if(attacker == null || attacker.IsDeath) return;
            var hero = Singleton<BattleManager>.Instance.Hero;
            if(hero == null || hero.IsDeath) return;
            if (string.IsNullOrEmpty(_skillData.BulletRes))
            {
                hero.DoDamage(attacker.FighterData.CalcAttackDamage(hero.FighterData, _skillData));
            }
            else
                AddBullet(Singleton<BattleManager>.Instance.Hero.Pos);
        }

        protected void AddBullet(Vector3 targetPos)
        {
            DataModelBase<BattleModel>.Instance.AddBullet(_skillData.ID, _attackId, _attacker.Pos, targetPos);
        }
    }
}
