using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The client's resident MonoBehaviour: hosts coroutines, runs delayed calls and sends the frame
/// events (GEvent.UPDATE every frame, UPDATE_SECOND every second, APPLICATION_PAUSE).
/// </summary>
public class DelayTool : MonoBehaviour
{
    static DelayTool _ins;

    public static DelayTool ins
    {
        get
        {
            if (_ins == null)
            {
                var go = new GameObject("DelayTool");
                _ins = go.AddComponent<DelayTool>();
            }
            return _ins;
        }
    }

    class Delay
    {
        public float time;
        public Action func;
    }

    List<Delay> delays = new List<Delay>();
    float nextSecond;

    /// <summary>
    /// Runs func once, delay milliseconds from now.
    /// </summary>
    public void AddDelay(Action func, int delay)
    {
        delays.Add(new Delay { time = Time.time + delay / 1000f, func = func });
    }

    void Update()
    {
        for (int i = 0; i < delays.Count; i++)
        {
            if (delays[i].time <= Time.time)
            {
                var func = delays[i].func;
                delays.RemoveAt(i--);
                func();
            }
        }
        EventMgr.ins.Dispatch(GEvent.UPDATE);
        if (Time.time >= nextSecond)
        {
            nextSecond = Time.time + 1;
            EventMgr.ins.Dispatch(GEvent.UPDATE_SECOND);
        }
    }

    void OnApplicationPause(bool pause)
    {
        EventMgr.ins.Dispatch(GEvent.APPLICATION_PAUSE);
    }
}
