/*
 * Contract for skill-driven movement: Begin starts from a request, Tick advances with the current
 * time and returns a stop reason, and ForceStop and Release end the move.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;
using JalveDex;
using Object = UnityEngine.Object;

public interface ISkillMoveController
{
    bool Begin(SkillMoveStartRequest request);
    SkillMoveStopReason Tick(float now);
    void SetMoveSpeed(float moveSpeed);
    void UpdateTarget(TargetableObj newTarget, float now);
    void ForceStop(SkillMoveStopReason reason);

    void Release(string reason);

    SkillMoveStopReason StopReason { get; }

    bool IsRunning { get; }
}
