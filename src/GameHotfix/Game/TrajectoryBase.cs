/*
 * Abstract base for movement paths. The factory builds one by type id and wires three owner
 * callbacks, for position, rotation and arrival. StartMove stores the speed, start and target,
 * then runs OnStart for the subclass's path setup before OnInitialize. Each update, subclasses
 * advance _curPos and report through the callbacks.
 */
using System;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public abstract class TrajectoryBase:UpdateBase
    {
        /// <summary>
        /// Type ids accepted by CreateTrajectory.
        /// </summary>
        public const int TargetLinear = 1;
        public const int Parabola = 2;
        public const int TargetPosLinear = 3;
        public const int LinearTargetEffect = 4;

        public int TrajectoryType { get; private set; }
        
        protected Action MoveEndAction;
        protected Action<Vector3> UpdatePosAction;
        protected Action<Vector3> UpdateEulerAction;
        
        protected Vector3 _targetPos;
        protected Vector3 _curPos;
        protected float _moveSpeed;
        protected Vector3 _moveDir;
        protected Vector3 _currentAngle;

        public void StartMove(Vector3 startPos, Vector3 targetPos, float speed)
        {
            _moveSpeed = speed;
            _curPos = startPos;
            _targetPos = targetPos;
            // OnStart runs first, so the direction or path points exist before updates begin.
            OnStart();
            OnInitialize();
        }

        /// <summary>
        /// Affects only later steps, not distance already covered.
        /// </summary>
        public void ChangeMoveSpeed(float speed)
        {
            _moveSpeed = speed;
        }

        protected virtual void OnStart()
        {
            
        }

        protected override void OnDispose()
        {
            MoveEndAction = null;
            UpdatePosAction = null;
            base.OnDispose();
        }

        public static TrajectoryBase CreateTrajectory(int trajectory, Action moveEnd, Action<Vector3> updatePos, Action<Vector3> updateEuler)
        {
            TrajectoryBase traj = null;

            // Parabola and unknown ids match no case and return null.
            switch (trajectory)
            {
                case TargetLinear:
                    traj = new TargetLinearTrajectory();
                    break;
                case TargetPosLinear:
                // Both ids build the same class. Only TrajectoryType tells them apart.
                case LinearTargetEffect:
                    traj= new TargetPosLinearTrajectory();
                    break;
            }

            if (traj == null) return traj;
            traj.TrajectoryType = trajectory;
            
            traj.MoveEndAction = moveEnd;
            traj.UpdatePosAction = updatePos;
            traj.UpdateEulerAction = updateEuler;

            return traj;
        }
    }
}
