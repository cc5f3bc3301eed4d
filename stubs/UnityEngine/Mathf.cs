// Stands in for the Unity engine's Mathf: float maths over System.MathF.
using System;

namespace UnityEngine
{
    public static partial class Mathf
    {
        public const float PI = MathF.PI;
        public const float Infinity = float.PositiveInfinity;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;

        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
        public static float Asin(float f) => MathF.Asin(f);
        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
        public static float Sqrt(float f) => MathF.Sqrt(f);
        public static float Abs(float f) => MathF.Abs(f);
        public static int Abs(int value) => Math.Abs(value);
        public static float Min(float a, float b) => a < b ? a : b;
        public static int Min(int a, int b) => a < b ? a : b;
        public static float Max(float a, float b) => a > b ? a : b;
        public static int Max(int a, int b) => a > b ? a : b;
        public static float Max(params float[] values)
        {
            float m = values.Length > 0 ? values[0] : 0f;
            foreach (float v in values) if (v > m) m = v;
            return m;
        }
        public static int Max(params int[] values)
        {
            int m = values.Length > 0 ? values[0] : 0;
            foreach (int v in values) if (v > m) m = v;
            return m;
        }
        public static float Min(params float[] values)
        {
            float m = values.Length > 0 ? values[0] : 0f;
            foreach (float v in values) if (v < m) m = v;
            return m;
        }
        public static int Min(params int[] values)
        {
            int m = values.Length > 0 ? values[0] : 0;
            foreach (int v in values) if (v < m) m = v;
            return m;
        }
        public static float Pow(float f, float p) => MathF.Pow(f, p);
        public static float Ceil(float f) => MathF.Ceiling(f);
        public static float Floor(float f) => MathF.Floor(f);
        public static float Round(float f) => MathF.Round(f);
        public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
        public static int FloorToInt(float f) => (int)MathF.Floor(f);
        public static int RoundToInt(float f) => (int)MathF.Round(f);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0f, 1f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static float Repeat(float t, float length) => Clamp(t - Floor(t / length) * length, 0f, length);
        public static float DeltaAngle(float current, float target)
        {
            float delta = Repeat(target - current, 360f);
            if (delta > 180f) delta -= 360f;
            return delta;
        }
        public static float LerpAngle(float a, float b, float t) => a + DeltaAngle(a, b) * Clamp01(t);
    }
}
