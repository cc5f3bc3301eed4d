/*
 * Variant of the monster skill node that aims the skill at a point BulletRange away. The point
 * lies toward the target if there is one, and straight up otherwise.
 */
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 普通怪和精英怪使用的技能节点
    /// </summary>
    public class NOD_SkillAction : NOD_MonsterSkillAction
    {
        Vector3 _targetPos;
        Vector3 _direction;

        protected override void OnCastSkill(FighterBehaviorData behaviorData)
        {
            _direction = Vector3.up;
            if (behaviorData.TargetFighter != null)
                _direction = (behaviorData.TargetFighter.Pos - behaviorData.Self.Pos).normalized;
            _targetPos = behaviorData.Self.Pos + _direction * _skillData.BulletRange;
            _skillAction.Start(behaviorData.SelfData.UnitUid, _targetPos);
        }
    }
}
