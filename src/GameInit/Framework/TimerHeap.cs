using System;

namespace GameInit.Framework
{
    /// <summary>
    /// Timers on real (unscaled) time, ticked by the host every frame.
    /// </summary>
    public static class TimerHeap
    {
        private static readonly TimerQueue Queue = new TimerQueue();

        public static uint AddTimer(uint delay, int interval, Action callback) => Queue.Add(delay, interval, callback);

        public static void DelTimer(uint id) => Queue.Remove(id);

        public static void Tick(float deltaSeconds) => Queue.Tick(deltaSeconds);
    }
}
