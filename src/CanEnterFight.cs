/*
 * Decides whether the AI may fight, and ends the fight when no targets remain. Outside Fight state
 * it also needs the enter-fight flag and a nonzero total hatred score. When the target list
 * empties during Fight, it clears the flag and the team data and switches to Free.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using JalveDex;

[TaskCategory("TheEnd"), TaskDescription("是否可以进入战斗")]
public class CanEnterFight : BehaviorBaseConditional
{
    public SharedTargetEntityList TargetList;

    int nAITargetCount = 0;
    AITeamData pTeam;

    public override void OnStart()
    {
        if (AiInfo == null)
            return;

        if (m_AiInfo == null)
        {
            return;
        }
        // Team data is looked up by team id once per start and may be null, which skips the
        // fight-ending reset.
        pTeam = m_aiManager.OnGetTeamData(m_AiInfo.m_nTeamId);
    }

    public override TaskStatus OnUpdate()
    {
        if (m_AiInfo == null)
            return TaskStatus.Failure;
        // The count is read every tick, so the shared list must be filled before this runs.
        nAITargetCount = TargetList.Value.Count;

        if (m_AiInfo.m_nState != AI_State.Fight)
        {
            int nHateCount = m_AiInfo.m_pHatredList.GetAllScore();
            if (!m_AiInfo.IsCanEnterFight || nHateCount == 0)
            {
                return TaskStatus.Failure;
            }
        }

        if (nAITargetCount <= 0)
        {
            if (pTeam != null)
            {
                if (m_AiInfo.m_nState == AI_State.Fight)      // 结束战斗后清除意图，否则会回头打的
                {
                    m_AiInfo.IsCanEnterFight = false;
                    pTeam.OnClearData("4");
                    m_AiInfo.OnChangeState(AI_State.Free);
                }
            }

            return TaskStatus.Failure;
        }

        return TaskStatus.Success;
    }
}
