/*
 * Looping bullet skill whose Run replaces the base timing: _lastSkillTime is the larger of
 * SkillTime and SkillCD, so 2 and 5 give 5.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class FootBallSkillAction : BulletSkillActionBase
    {
        public FootBallSkillAction(SkillData data) : base(data)
        {
            _isLoop = true;
        }

        protected override void Run()
        {
            _lastDamageTime = _skillData.DamageTime;
            _lastSkillTime = Mathf.Max(_skillData.SkillTime, _skillData.SkillCD);
            _isCheckDamageTime = true;
        }

        protected override void OnCreateBullet()
        {
                        var targetMonster = Singleton<BattleManager>.Instance.FindMonsterTarget();
                        var target = Vector3.zero;
                        if (targetMonster != null)
                        {
                            var angle = targetMonster.Pos - _attacker.Pos;
                            // The bullet gets a rotation instead of a position. Its z holds the
                            // angle in degrees from straight up toward the monster,
                            // counter-clockwise positive, so a monster directly to the right gives
                            // -90. With no monster the angle stays 0.
                            var radian = Mathf.Atan2(-angle.x, angle.y) * 180f / 3.141592653589793;
                            target =  new Vector3(0, 0, (float) (radian));
                        }
                        
                        AddBullet(target);
                    
        }
    }
}
