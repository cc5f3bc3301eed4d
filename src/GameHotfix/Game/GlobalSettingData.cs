/*
 * Saved global settings, loaded through LocalDataManager; game sound and vibration both start
 * enabled on fresh data.
 */
using System;

namespace GameHotfix.Game
{
    [Serializable]
    public class GlobalSettingData : SerializeData
    {
        /// <summary>
        /// 游戏音效，默认开启
        /// </summary>
        public bool IsOpenGameSound = true;
        /// <summary>
        /// 震动,默认开启
        /// </summary>
        public bool IsOpenShock = true;
    }
}
