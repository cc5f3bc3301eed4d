using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Fps.Weapon;
using HedgehogTeam.EasyTouch;
using RootMotion.FinalIK;
using TmpNetFrame.Common;
using TrueSync;
using UnityEngine;
using UnityTimer;
using Debug = System.Diagnostics.Debug;
using Random = UnityEngine.Random;

/// <summary>
/// Both dying-end and auto-end go through OnDamgeEnd with the default StopType of 0.
/// </summary>
public class AnimatorMove
{
    public void On_Dying()
    {
    }

    public void On_DyingEnd()
    {
        OnDamgeEnd();
    }

    public void OnDamgeEnd(int StopType = 0)
    {
    }

    void OnDamgeAutoEnd()
    {
        OnDamgeEnd();
    }

}
