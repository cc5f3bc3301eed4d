// Stands in for the Unity engine's Time: game time the player loop advances, scaled by timeScale.
using System.Diagnostics;

namespace UnityEngine
{
    public static partial class Time
    {
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        static float s_Time, s_DeltaTime, s_UnscaledDeltaTime, s_FixedTime;
        static bool s_InFixedStep;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; private set; }

        public static float time => s_InFixedStep ? s_FixedTime : s_Time;
        public static float deltaTime => s_InFixedStep ? fixedDeltaTime : s_DeltaTime;
        public static float unscaledDeltaTime => s_UnscaledDeltaTime;
        internal static float fixedTime => s_FixedTime;
        public static float realtimeSinceStartup => (float)s_Clock.Elapsed.TotalSeconds;

        internal static void BeginFrame(float deltaTime)
        {
            frameCount++;
            s_UnscaledDeltaTime = deltaTime;
            // Not capped: Unity clamps deltaTime to maximumDeltaTime, so one long frame advances
            // time further here.
            s_DeltaTime = deltaTime * timeScale;
            s_Time += s_DeltaTime;
        }

        internal static void BeginFixedStep()
        {
            s_FixedTime += fixedDeltaTime;
            s_InFixedStep = true;
        }

        internal static void EndFixedStep() => s_InFixedStep = false;
    }
}
