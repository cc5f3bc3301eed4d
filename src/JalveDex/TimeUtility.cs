/*
 * Static helpers that derive frame-time values from Unity's Time class, either rescaled by 100 or
 * multiplied by timeScale.
 */
using UnityEngine;
namespace JalveDex
{
    public static class TimeUtility
    {
        private const int c_TargetFramerate = 100;
        public static float FramerateDeltaTime
        {
            get
            {
                // Expresses the frame time in frames of a 100 fps rate: a 0.02 s frame gives 2.0.
                return Time.deltaTime * 100f;
            }
        }
        public static float DeltaTimeScaled
        {
            get
            {
                // Multiplies deltaTime by timeScale, so at timeScale 0.5 a 0.02 s frame gives
                // 0.01.
                return Time.deltaTime * Time.timeScale;
            }
        }
        public static float FramerateFixedDeltaTime
        {
            get
            {
                return Time.fixedDeltaTime * 100f;
            }
        }
        public static float FixedDeltaTimeScaled
        {
            get
            {
                return Time.fixedDeltaTime * Time.timeScale;
            }
        }
    }
}
