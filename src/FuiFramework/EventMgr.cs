using System;
using System.Collections.Generic;

public delegate void EventFunc(EventData data);

/// <summary>
/// What a dispatched event carries: its key and one value of the kind the Dispatch* call sent.
/// </summary>
public class EventData
{
    public string key;
    public int intValue;
    public float floatValue;
    public string strValue;
    public object objValue;
}

/// <summary>
/// Game-wide event bus: listeners by key, called in the order they were added; a listener is
/// added once per key.
/// </summary>
public class EventMgr
{
    public static EventMgr ins = new EventMgr();

    Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

    public void AddListener(string key, EventFunc func)
    {
        Add(key, func);
    }

    public void AddListener(string key, Action func)
    {
        Add(key, func);
    }

    public void RemoveListener(string key, EventFunc func)
    {
        Remove(key, func);
    }

    public void RemoveListener(string key, Action func)
    {
        Remove(key, func);
    }

    void Add(string key, Delegate func)
    {
        if (!listeners.TryGetValue(key, out var list))
        {
            listeners[key] = list = new List<Delegate>();
        }
        if (!list.Contains(func))
        {
            list.Add(func);
        }
    }

    void Remove(string key, Delegate func)
    {
        if (listeners.TryGetValue(key, out var list))
        {
            list.Remove(func);
        }
    }

    public void Dispatch(string key, EventData data = null)
    {
        if (!listeners.TryGetValue(key, out var list))
        {
            return;
        }
        data = data ?? new EventData();
        data.key = key;
        // A copy, so listeners may add or remove listeners while it runs.
        foreach (var func in list.ToArray())
        {
            if (!list.Contains(func)) continue;
            if (func is EventFunc f)
            {
                f(data);
            }
            else
            {
                ((Action)func)();
            }
        }
    }

    public void DispatchInt(string key, int value)
    {
        Dispatch(key, new EventData { intValue = value });
    }

    public void DispatchFloat(string key, float value)
    {
        Dispatch(key, new EventData { floatValue = value });
    }

    public void DispatchStr(string key, string value)
    {
        Dispatch(key, new EventData { strValue = value });
    }

    public void DispatchObj(string key, object value)
    {
        Dispatch(key, new EventData { objValue = value });
    }
}
