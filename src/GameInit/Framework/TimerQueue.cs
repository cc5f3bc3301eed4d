using System;
using System.Collections.Generic;

namespace GameInit.Framework
{
    /// <summary>
    /// Timers on a clock in milliseconds that the host moves on each frame. A timer first fires after its
    /// delay, then every interval; an interval of 0 fires once.
    /// </summary>
    public class TimerQueue
    {
        private class Timer
        {
            public uint Id;
            public long Due;
            public int Interval;
            public Action Callback;
        }

        private readonly Dictionary<uint, Timer> _timers = new Dictionary<uint, Timer>();
        private uint _nextId;
        private long _now;

        public bool Paused { get; set; }

        public uint Add(uint delay, int interval, Action callback)
        {
            var timer = new Timer { Id = ++_nextId, Due = _now + delay, Interval = interval, Callback = callback };
            _timers[timer.Id] = timer;
            return timer.Id;
        }

        public void Remove(uint id)
        {
            _timers.Remove(id);
        }

        public void Tick(float deltaSeconds)
        {
            if (Paused) return;
            _now += (long)Math.Round(deltaSeconds * 1000f);
            // Callbacks may add or remove timers, so the due ones are taken first, earliest first.
            var due = new List<Timer>();
            foreach (var t in _timers.Values)
                if (t.Due <= _now) due.Add(t);
            due.Sort((a, b) => a.Due != b.Due ? a.Due.CompareTo(b.Due) : a.Id.CompareTo(b.Id));
            foreach (var t in due)
            {
                if (!_timers.ContainsKey(t.Id)) continue;
                if (t.Interval > 0) t.Due = Math.Max(t.Due + t.Interval, _now + 1);
                else _timers.Remove(t.Id);
                try
                {
                    t.Callback?.Invoke();
                }
                catch (Exception e)
                {
                    Logger.LogError("Timer " + t.Id + ": " + e);
                }
            }
        }
    }
}
