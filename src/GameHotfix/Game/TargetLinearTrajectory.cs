/*
 * Trajectory built for the TargetLinear type. It adds no behaviour to TrajectoryBase.
 */
using UnityEngine;

namespace GameHotfix.Game
{
    public class TargetLinearTrajectory:TrajectoryBase
    {
        private float _moveStep;
    }
}
