/*
 * Dying-end and automatic damage-end callbacks both route into OnDamgeEnd with stop type 0.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using TrueSync;
using UnityEngine;
using Debug = System.Diagnostics.Debug;
using Random = UnityEngine.Random;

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
