using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// One step of a scripted move: the point for this frame and whether the move is done.
    /// </summary>
    public interface IMoveHelper
    {
        EMoveStatus GetPoint(float deltaTime, out Vector3 point);
    }
}
