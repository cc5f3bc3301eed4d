/*
 * Looping action that fires a homing bullet each time a removeMonsterUnit event arrives. It takes
 * the monster from FindLeastHpMonster, plays the cast sound and adds a bullet of this skill at the
 * hero's position, passing that monster's UID. Nothing is fired when no monster is found.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class WeaponFollowAction : SkillActionBase
    {
        public WeaponFollowAction(SkillData data) : base(data)
        {
            _isLoop = true;
        }

        protected override void PlayCastSound()
        {
        }

        protected override void AddEvent()
        {
            base.AddEvent();
            DataModelBase<BattleModel>.Instance.AddEventListener("removeMonsterUnit",OnMonsterRemove);
        }

        protected override void RemoveEvent()
        {
            base.RemoveEvent();
            DataModelBase<BattleModel>.Instance.RemoveEventListener("removeMonsterUnit",OnMonsterRemove);
        }
        
        /// <summary>
        /// The event's content is ignored, so any removal triggers a new shot.
        /// </summary>
        private void OnMonsterRemove(BaseEvent evt)
        {
            var target = BattleManager.Instance.FindLeastHpMonster();
            
            if (target == null)
            {
                return;
            }
            
            base.PlayCastSound();
            DataModelBase<BattleModel>.Instance.AddBullet(_skillData.ID, _attackId,BattleManager.Instance.Hero.Pos, target.FighterData.UnitUid);
        }
    }
}
