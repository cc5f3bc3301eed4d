using System;

namespace GameInit.Framework
{
    /// <summary>
    /// Timers on game time, ticked by the host every frame; they stand still while paused (battle pause).
    /// </summary>
    public static class FrameTimerHeap
    {
        private static readonly TimerQueue Queue = new TimerQueue();

        public static uint AddTimer(uint delay, int interval, Action callback) => Queue.Add(delay, interval, callback);

        public static void DelTimer(uint id) => Queue.Remove(id);

        public static void Pause(bool pause) => Queue.Paused = pause;

        public static void Tick(float deltaSeconds) => Queue.Tick(deltaSeconds);
    }
}
