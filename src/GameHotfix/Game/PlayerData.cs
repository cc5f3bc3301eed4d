/*
 * Saved player progress: item stacks, level, power, map unlocks and level-box state. A new object
 * and Clear both fill in the starting values, including three starting item stacks and full power
 * from PlayerModel.RecMaxPower. The map helpers keep curMap within the unlocked maps and reset the
 * battle record when a new map unlocks.
 */
using GameHotfix.Framework;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 玩家信息
    /// </summary>
    [Serializable]
    public class PlayerData : SerializeData
    {
        /// <summary>
        /// 玩家道具，包括各种货币、物品
        /// </summary>
        public List<ItemData> items;
        /// <summary>
        /// 玩家等级
        /// </summary>
        public int level = 1;
        /// <summary>
        /// 玩家体力
        /// </summary>
        public int powerNum;
        /// <summary>
        /// 玩家顶层关卡
        /// </summary>
        public int topMap = 1;
        public long powerTime;

        public int toplevel = 0;
        /// <summary>
        /// 购买体力次数
        /// </summary>
        public int buyTimes;
        /// <summary>
        /// 当前地图
        /// </summary>
        public int curMap;
        /// <summary>
        /// 开宝箱历史
        /// </summary>
        public int levelBoxId;
        public int levelBoxTime;

        int maxMap;
        public PlayerData()
        {
            Init();
        }

        /// <summary>
        /// Also stamps powerTime with the current time. Does not call Save.
        /// </summary>
        void Init()
        {
            items = new List<ItemData>()
            {
                new ItemData(209001,1000),//金币
                new ItemData(209003,20),//晶石
                new ItemData(209002,30),//体力
            };
            powerNum = PlayerModel.RecMaxPower;
            powerTime = DateUtils.GetSeconds();
            topMap = 1;
            toplevel = 0;
            curMap = 1;
            level = 1;
            buyTimes = 0;
            levelBoxId = 0;
            levelBoxTime = 0;
        }

        public void Clear()
        {
            Init();
        }

        public int GetCurMap()
        {
            // A curMap of 0 falls back to topMap and keeps that value, so after SelectMap(0) this
            // returns the top map.
            if (curMap == 0)
            {
                curMap = topMap;
            }
            return curMap;
        }

        public int GetMaxMap()
        {
            // Counts the chapter configs once and caches the count in memory.
            if (maxMap == 0)
            {
                maxMap = ChapterConfig.GetDefDic().Count;
            }
            return maxMap;
        }

        public void ChangeTopMap()
        {
            var max = GetMaxMap();
            // At the last chapter nothing changes. Otherwise, for example, topMap 3 of 10 becomes
            // 4, curMap follows it, toplevel resets and the battle record restarts for map 4.
            if (topMap < max)
            {
                topMap++;
                curMap = topMap;
                toplevel = 0;
                Save();
                LocalDataManager.BattleData.bestRecord = 0;
                LocalDataManager.BattleData.recordMap = topMap;
                LocalDataManager.BattleData.Save();
            }
        }
        
        public void SetTopLevel(int level)
        {
            // Keeps the highest level reached: a toplevel of 5 given level 3 stays 5.
            toplevel = Mathf.Max(toplevel, level);
            Save();
        }

        public void SelectMap(int map)
        {
            // Maps above topMap are ignored, and the choice is not saved here.
            if (map <= topMap)
            {
                curMap = map;
            }
        }
    }
}
