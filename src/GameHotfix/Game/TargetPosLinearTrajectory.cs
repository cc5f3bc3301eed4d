/*
 * Moves in a straight line from start to target at _moveSpeed units per second. It faces the
 * movement direction once at start, then snaps to the target and fires the end callback once the
 * remaining distance is within one step.
 */
using System;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class TargetPosLinearTrajectory:TrajectoryBase
    {
        private float _moveStep;

        protected override void OnStart()
        {
            base.OnStart();
            _moveDir = (_targetPos - _curPos).normalized;
            // atan2(-x, y) gives the z rotation that turns local up onto the direction. For
            // example, direction (1, 0) gives -90 degrees.
            double angle = Mathf.Atan2(-_moveDir.x, _moveDir.y) * 180 / Math.PI;
            _currentAngle = new Vector3(0, 0, (float) angle);
            UpdateEulerAction?.Invoke(_currentAngle);
        }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            // Speed is read every frame, so ChangeMoveSpeed takes effect immediately.
            _moveStep = _moveSpeed * deltaTime;
            _curPos += _moveDir * _moveStep;
            UpdatePosAction?.Invoke(_curPos);

            float distance = Vector3MathUtils.GetDistance2D(_targetPos, _curPos);
            // For example, a step of 0.2 with 0.15 remaining snaps to the target.
            if (distance > _moveStep) return;
            
            UpdatePosAction?.Invoke(_targetPos);
            MoveEndAction?.Invoke();
            _isInitialed = false;
        }
    }
}
