/*
 * Looping action that launches a chain bullet wherever a skill hit on a monster is reported. It
 * listens for skillDamageHitMonster, and for each event whose monster still exists it plays the
 * cast sound and adds a bullet of this skill at that monster, passing the monster's UID. The cast
 * sound plays once per bullet instead of at Start.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class WeaponCrazyHitAction : SkillActionBase
    {
        public WeaponCrazyHitAction(SkillData data) : base(data)
        {
            // Looping makes the duration timer restart instead of ending the action, so the
            // listener stays active.
            _isLoop = true;
        }

        protected override void PlayCastSound()
        {
        }

        protected override void AddEvent()
        {
            base.AddEvent();
            DataModelBase<BattleModel>.Instance.AddEventListener("skillDamageHitMonster",OnMonsterDamage);
        }

        protected override void RemoveEvent()
        {
            base.RemoveEvent();
            DataModelBase<BattleModel>.Instance.RemoveEventListener("skillDamageHitMonster",OnMonsterDamage);
        }

        private void OnMonsterDamage(BaseEvent evt)
        {
            BattleEvent battleEvent = (BattleEvent)evt;
            var target = BattleManager.Instance.GetMonsterByUID(battleEvent.UnitId);
            
            if (target == null)
            {
                return;
            }
            
            base.PlayCastSound();
            // BulletCrazyHit damages directly and raises no skillDamageHitMonster event, so its
            // hits do not spawn further bullets through this handler.
            DataModelBase<BattleModel>.Instance.AddBullet(_skillData.ID, _attackId,target.Pos, battleEvent.UnitId);
        }
    }
}
