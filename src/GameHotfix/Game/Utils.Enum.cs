/*
 * Adds Next to any enum value: it returns the following value in Enum.GetValues order, wrapping
 * from the last back to the first. Non-enum types throw ArgumentException.
 */
using System;

namespace GameHotfix.Game
{
    public static class StructExtensions
    {
        public static T Next<T>(this T src) where T : struct
        {
            if (!typeof(T).IsEnum)
                throw new ArgumentException($"Argument {typeof(T).FullName} is not an Enum");

            T[] Arr = (T[])Enum.GetValues(src.GetType());
            int j = Array.IndexOf<T>(Arr, src) + 1;
            return (Arr.Length == j) ? Arr[0] : Arr[j];
        }
    }
}
