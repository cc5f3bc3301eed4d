/*
 * A jump action waits m_nWaitMilSec on the game-play timer, at least 1 ms, then runs JumpStart and
 * clears IsReadyIng, which had kept the base action Running. From then on the base sustain check
 * can end the action only once OnCheckGround reports landing. Break and free cancel the pending
 * timer.
 */
using UnityEngine;
using JalveDex;

/// <summary>
/// 跳跃类行为的基类：起跳由动作事件触发（服务器没有动画，等 m_nWaitMilSec 后触发），
/// 落地前行为不结束
/// </summary>
public abstract class SkillActionJumpToGround : SkillActionBase
{
    private long m_nJumpTimer;
    private bool m_bJumpStarted;

    public override void OnStart(Character pOwner, SkillBase pSkill, DRCPNSkillAction ActionCfg, SActionParam param)
    {
        base.OnStart(pOwner, pSkill, ActionCfg, param);
        m_bJumpStarted = false;
        IsReadyIng = true;
        m_nJumpTimer = gamePlay.m_timer.DelayMilliseconds(Mathf.Max(1, ActionCfg.m_nWaitMilSec), OnJumpEvent);
    }

    private void OnJumpEvent()
    {
        m_nJumpTimer = 0;
        // If the timer fires after the action was released, it does nothing, so a pooled instance
        // is never made to jump.
        if (isFree) return;
        m_bJumpStarted = true;
        JumpStart();
        AinEndEvent(null);
    }

    public override void AinEndEvent(object nAinIndex)
    {
        base.AinEndEvent(nAinIndex);
        IsReadyIng = false;
    }

    /// <summary>
    /// 起跳（动作事件）
    /// </summary>
    public virtual void JumpStart()
    {
    }

    /// <summary>
    /// 是否已落地
    /// </summary>
    public virtual bool OnCheckGround()
    {
        return true;
    }

    public override ActionStatus OnUpdate()
    {
        var status = base.OnUpdate();
        // Example: once 500 ms of sustain has passed but the character is still in the air, the
        // action stays Running. Before the jump fires, IsReadyIng already keeps it Running.
        if (status == ActionStatus.Success && m_bJumpStarted && !OnCheckGround())
            return ActionStatus.Running;
        return status;
    }

    public override void OnBreak()
    {
        CancelJumpTimer();
        base.OnBreak();
    }

    protected override void OnFree()
    {
        CancelJumpTimer();
        base.OnFree();
    }

    private void CancelJumpTimer()
    {
        // The stored id is cleared even when gamePlay is null, so a second cancel does nothing.
        if (m_nJumpTimer != 0 && gamePlay != null) gamePlay.m_timer.Cancel(ref m_nJumpTimer);
        m_nJumpTimer = 0;
    }
}
