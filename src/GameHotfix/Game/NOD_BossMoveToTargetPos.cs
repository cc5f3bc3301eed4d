/*
 * Action leaf that runs the fighter toward the behavior data's TargetPos. The direction is taken
 * once on entry. Each tick moves along that direction at MoveSpeed until the fighter is within 0.1
 * of the target, then stops the unit and returns Success.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using GameInit.Init;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 让Boss移动至预设位置
    /// </summary>
    public class NOD_BossMoveToTargetPos : BTActionLeaf
    {
        Vector3 _moveDirection;
        float _dist;

        protected override void OnEnter(BTWorkingData wData)
        {
            var behaviorData = wData.As<FighterBehaviorData>();
            behaviorData.Self.PlayAction(ActionName.Run);
            _moveDirection = Vector3MathUtils.GetDirection2D(behaviorData.TargetPos, behaviorData.Self.Pos);
        }

        protected override int OnExecute(BTWorkingData wData)
        {
            var behaviorData = wData.As<FighterBehaviorData>();
            // Speed is passed unscaled; any per-frame scaling is left to Move.
            behaviorData.Self.Move(_moveDirection * behaviorData.SelfData.MoveSpeed);
            _dist = Vector3MathUtils.GetDistance2D(behaviorData.TargetPos, behaviorData.Self.Pos);
            if (_dist > 0.1f) return BTWorkingStatus.Running;
            behaviorData.Self.StopMove();
            return BTWorkingStatus.Success;
        }
    }
}
