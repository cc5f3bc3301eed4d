/*
 * Two helpers: an in-place list shuffle and a screen-height scale factor.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameHotfix.Game
{
    public class Utils
    {
        public static void Shuffle<T>(List<T> list) 
        {
            // Fisher–Yates from the back: each pass swaps a random index below Count-i into slot
            // Count-1-i.
            for (int i = 0; i < list.Count; i++)
            {
                var rand = Random.Range(0, list.Count - i);
                var t = list[rand];
                list[rand] = list[list.Count - 1 - i];
                list[list.Count - 1 - i] = t;
            }
        }

        /// <summary>
        /// Returns 9.6 up to a 16:9 portrait ratio and scales it up for taller screens; 1080x2400
        /// gives 2.222/1.778*9.6, about 12.0.
        /// </summary>
        public static float GetScreenRatio()
        {
            float current = Screen.height * 1.0f / Screen.width;
            if (current > 16.0f / 9)
            {
                return current / (16.0f / 9) * 9.6f;
            }
            return 9.6f;
        }
    }
}
