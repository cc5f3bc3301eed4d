/*
 * A trajectory that steps along a precomputed quadratic Bezier curve from the start point through
 * MiddlePos to the target. It sends one point every _intervalTime seconds through the position
 * callback. MiddlePos must be set before StartMove, because OnStart samples the curve from it. The
 * end callback fires once the target point has been sent.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameHotfix.Game
{
    public class CureTrajectory:TrajectoryBase
    {
        private List<Vector3> _lstPathPoints = new List<Vector3>();
        private float _intervalTime = 0.02f;
        private float _pastTime = 0;
        private int _indexPoint = 1;

        /// <summary>
        /// Control point of the curve, read in OnStart.
        /// </summary>
        public Vector3 MiddlePos;
        
        protected override void OnStart()
        {
            base.OnStart();
            _lstPathPoints = new List<Vector3>();
            
            // De Casteljau samples at t = i / 25, from 0 to 0.96. The target is appended after
            // them, giving 26 points.
            for (int i = 0; i < 25; i++)
            {
                Vector3 lerp =  Vector3.Lerp(_curPos, MiddlePos, (float)i / 25);
                Vector3 lerp2 =  Vector3.Lerp(MiddlePos, _targetPos, (float)i / 25);
                Vector3 lerp3 = Vector3.Lerp(lerp, lerp2, (float)i / 25);
                _lstPathPoints.Add(lerp3);
            }
            _lstPathPoints.Add(_targetPos);
            
            // Starts at 1 because point 0 is the start position itself.
            _indexPoint = 1;
            _pastTime = 0;
        }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            _pastTime += deltaTime;
            
            // At most one point per frame, and only after more than 0.02 seconds. Resetting to 0
            // drops any leftover time.
            if (!(_pastTime > _intervalTime)) return;
            
            _pastTime = 0;
            Vector3 posOld = _lstPathPoints[_indexPoint - 1];
            Vector3 posNow = _lstPathPoints[_indexPoint];
                    
            // A t of 1 returns posNow.
            Vector3 lerp = Vector3.Lerp(posOld, posNow, 1);
                    
            UpdatePosAction?.Invoke(lerp);
                    
            _indexPoint++;
            // After point 25, the target, the end callback fires.
            if (_indexPoint < _lstPathPoints.Count) return;
                    
            MoveEndAction?.Invoke();

        }
    }
}
