// Stands in for the Unity engine's Random: one System.Random for the whole game.
namespace UnityEngine
{
    public static partial class Random
    {
        static System.Random s_Random = new System.Random();

        public static float value => (float)s_Random.NextDouble();

        public static int Range(int minInclusive, int maxExclusive) =>
            minInclusive < maxExclusive ? s_Random.Next(minInclusive, maxExclusive) : minInclusive;

        /// <summary>
        /// Never returns max, as NextDouble stays below 1; Unity's float Range can.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)s_Random.NextDouble() * (maxInclusive - minInclusive);

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                while (v.sqrMagnitude > 1f);
                return v;
            }
        }
    }
}
