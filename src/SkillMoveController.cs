using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;
using JalveDex;
using Object = UnityEngine.Object;

/// <summary>
/// Why a skill move stopped; None means it is still running or never started.
/// </summary>
public enum SkillMoveStopReason
{
    None = 0,
    Finished = 1,
    Cancelled = 2,
    TargetLost = 3,
    InvalidParam = 4,
    InterruptedByHit = 5,
    InterruptedByDead = 6,
    NavigationPathMissing = 7,
    MoveBlocked = 8,
    SkillDisabled = 9
}

public interface ISkillMoveController
{
    bool Begin(SkillMoveStartRequest request);
    /// <summary>
    /// Returns None while the move goes on; any other value ends it.
    /// </summary>
    SkillMoveStopReason Tick(float now);
    void SetMoveSpeed(float moveSpeed);
    void UpdateTarget(TargetableObj newTarget, float now);
    void ForceStop(SkillMoveStopReason reason);

    void Release(string reason);

    SkillMoveStopReason StopReason { get; }

    bool IsRunning { get; }
}
