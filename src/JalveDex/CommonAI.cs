/*
 * Tracks an AI's Free or Fight state; ChangeState assigns a new state and returns early when it is
 * unchanged.
 */
using JalveDex;

namespace JalveDex
{
    /// <summary>
    /// 通用AI（控制决策、行为树的切换层）
    /// </summary>
    public class CommonAI
    {
        public AI_State State = AI_State.Free;
        public void ChangeState(AI_State newState)
        {
            if (State == newState)
            {
                return;
            }

            State = newState;
        }
    }
}
