/*
 * Tracks map and chapter progress for the current player by reading and writing the shared
 * LocalDataManager player and user data; WinMap is the only state it keeps itself. Selecting a map
 * or clearing the top map raises a "MapChange" event for listeners. Entry and win tallies are
 * per-chapter lists where map N lives at index N-1, and each tally change is saved at once.
 * BattleSuccess ties these together after a won battle by advancing progress and reporting counts
 * to analytics.
 */
using System;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.EventSystems;

namespace GameHotfix.Game
{
    public class MapModel : DataModelBase<MapModel>
    {
        /// <summary>
        /// Map of the most recently won battle, set by BattleSuccess before the top map can
        /// advance.
        /// </summary>
        public int WinMap;
        public ChapterDef GetCurMapCfg()
        {
            var mapID = GetCurMap();
            return GetMapCfg(mapID);
        }
        public int GetCurMap()
        {
            return LocalDataManager.PlayerData.GetCurMap();
        }
        public ChapterDef GetMapCfg(int map)
        {
            return ChapterConfig.Get(map);
        }
        public int GetTopMap()
        {
            return LocalDataManager.PlayerData.topMap;
        }
        public int GetMaxMap()
        {
            return LocalDataManager.PlayerData.GetMaxMap();
        }
        public int GetTopLevel()
        {
            return LocalDataManager.PlayerData.toplevel;
        }
        public void ChangeTopLevel(int level)
        {
            LocalDataManager.PlayerData.SetTopLevel(level);
        }
        public void SelectMap(int map)
        {
            LocalDataManager.PlayerData.SelectMap(map);
            // Raised after the selection is stored, so listeners read the new current map.
            DispatchEvent("MapChange", null);
        }
        public void AddEnterCount()
        {
            if (LocalDataManager.UserData.enterChapterCounts == null)
                LocalDataManager.UserData.enterChapterCounts = new System.Collections.Generic.List<int>();
            // When the list already reaches the current map, that slot is incremented. When it is
            // exactly one entry short, a new slot starting at 1 is appended. With current map 3
            // and 2 entries, the list grows to 3 and its last entry is 1. With only 1 entry
            // nothing changes, but Save still runs.
            if (LocalDataManager.UserData.enterChapterCounts.Count >= GetCurMap())
            {
                LocalDataManager.UserData.enterChapterCounts[GetCurMap() - 1]++;
            }
            else if(LocalDataManager.UserData.enterChapterCounts.Count == GetCurMap()-1)
            {
                LocalDataManager.UserData.enterChapterCounts.Add(1);
            }
            LocalDataManager.UserData.Save();
        }
        public int GetEnterCount(int map)
        {
            // A missing list is created with one zero entry, so map 1 reads 0 and a later
            // AddEnterCount for map 1 increments that slot.
            if (LocalDataManager.UserData.enterChapterCounts == null)
            {
                LocalDataManager.UserData.enterChapterCounts = new System.Collections.Generic.List<int>();
                LocalDataManager.UserData.enterChapterCounts.Add(0);
            }
            // Out-of-range maps, including 0 and negatives, report zero instead of indexing the
            // list.
            if (map < 1 || map > LocalDataManager.UserData.enterChapterCounts.Count)
                return 0;
            return LocalDataManager.UserData.enterChapterCounts[map-1];
        }
        public void AddChapterWinCount()
        {
            if (LocalDataManager.UserData.enterChapterWinCounts == null)
                LocalDataManager.UserData.enterChapterWinCounts = new System.Collections.Generic.List<int>();
            // Same slot rule as AddEnterCount, applied to the win tally list.
            if (LocalDataManager.UserData.enterChapterWinCounts.Count >= GetCurMap())
            {
                LocalDataManager.UserData.enterChapterWinCounts[GetCurMap() - 1]++;
            }
            else if (LocalDataManager.UserData.enterChapterWinCounts.Count == GetCurMap() - 1)
            {
                LocalDataManager.UserData.enterChapterWinCounts.Add(1);
            }
            LocalDataManager.UserData.Save();
        }
        public int GetChapterWinCount(int map)
        {
            if (LocalDataManager.UserData.enterChapterWinCounts == null)
                return 0;
            if (map < 1 || map > LocalDataManager.UserData.enterChapterWinCounts.Count)
                return 0;
            return LocalDataManager.UserData.enterChapterWinCounts[map-1];
        }
        public void BattleSuccess()
        {
            var curMap = LocalDataManager.PlayerData.GetCurMap();
            var topMap = LocalDataManager.PlayerData.topMap;
            WinMap = curMap;
            // The top map advances only when the won map is the frontier; replaying an earlier map
            // leaves progress as it is.
            if (curMap == topMap)
            {
                LocalDataManager.PlayerData.ChangeTopMap();
                DispatchEvent("MapChange");
            }
            // Revives from both sources are summed. The counts below are read after any top-map
            // change, but they are keyed by the won map itself.
            var reliveCount = BattleManager.Instance.useDiaRelivedCount + BattleManager.Instance.useADRelivedCount;
            var enterCount = GetEnterCount(curMap);
            var winCount = MapModel.Instance.GetChapterWinCount(curMap);
            AnalyticsModel.Instance.TrackLevelVictory(curMap, PlayerModel.GetLevel(), reliveCount, enterCount, winCount);
        }
    }
}
