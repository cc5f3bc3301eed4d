/*
 * Runs the tutorial guides. Init indexes guide configs by key and maps config IDs to GuideId enum
 * values, then resets saved progress on the Normal or Hard map when the tutorial is unfinished.
 * CheckGuide opens a guide's window only when one of its prerequisites is recorded and the guide
 * itself is not yet done, and it keeps that guide in _currentGuide. EndGuide records that guide as
 * done, and ContinueGuide moves on to the next configured guide. Progress lives in
 * LocalDataManager.GuideData, so LocalDataManager.Init must run before Init, and Init must run
 * before any other call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class GuideModel : DataModelBase<GuideModel>
    {
        /// <summary>
        /// Guide definitions keyed by their config Key string, which is matched against GuideId
        /// names; Add throws if two configs share a key.
        /// </summary>
        private Dictionary<string, GuideDef> _guideCfg;
        /// <summary>
        /// Maps a config ID to its GuideId and holds only enum values whose name has a config
        /// entry; IDs not in here convert to the enum's default value.
        /// </summary>
        private Dictionary<int, GuideId> _guideIds;
        /// <summary>
        /// Config ID of the guide most recently opened by CheckGuide. It is 0 until a guide opens
        /// and stays set after that guide ends.
        /// </summary>
        private int _currentGuide;
        public void Init()
        {
            _guideCfg = new Dictionary<string, GuideDef>();
            foreach (var item in GuideConfig.GetDefDic())
            {
                _guideCfg.Add(item.Value.Key, item.Value);
            }
            _guideIds = new Dictionary<int, GuideId>();
            // Walks the enum from BattleTips1 up to, but not including, Over; the later < and >
            // comparisons depend on this enum order.
            for (GuideId i = GuideId.BattleTips1; i < GuideId.Over; i = i.Next())
            {
                string key = i.ToString();
                if (_guideCfg.ContainsKey(key))
                {
                    _guideIds.Add(_guideCfg[key].ID, i);
                }
            }

            // Only the Normal and Hard difficulty maps reset progress; on other maps the saved
            // data is left as it is.
            int curMap = MapModel.Instance.GetCurMap();
            //新手引导
            if (curMap == (int)DifficultyType.Normal)
            {
                if (!IsGuideOver())
                {
                    // An unfinished tutorial wipes player, equipment, talent and active-skill
                    // progress so the guides replay on fresh data.
                    LocalDataManager.PlayerData.Clear();
                    LocalDataManager.EquipPackData.Clear();
                    LocalDataManager.TalentData.Clear();
                    LocalDataManager.ActiveSkillData.Clear();

                    // An early last guide restarts the tutorial from scratch; otherwise guides
                    // before EquipButton - 15 are marked done and the starter items granted, so play
                    // resumes near the chapter guides.
                    if (ContinueChapterGuide())
                    {
                        LocalDataManager.GuideData.Clear();
                    }
                    else
                    {
                        LocalDataManager.GuideData.Clear();
                        foreach (var item in _guideCfg)
                        {
                            var guideId = ConvertGuideId(item.Value.ID);
                            // Guides whose GuideId comes before EquipButton - 15 count as done; if
                            // EquipButton were 30, values up to 14 would be added.
                            if (guideId < GuideId.EquipButton - 15)
                            {
                                LocalDataManager.GuideData.guides.Add(item.Value.ID);
                            }
                        }
                        // Grants the starter rewards without ItemChange notifications;
                        // GetGuideItems gives items only while the top map is 1 or 2.
                        ItemModel.Instance.Add("GuideInit",GetGuideItems(),false);
                    }
                }

            }
            //困难新手引导
            else if (curMap == (int)DifficultyType.Hard)
            {
                //是否进入过挑战
                if (!IsGuideOver())
                {

                    // Any recorded guide past EquipButton means Hard was already entered, so every
                    // configured guide is marked done and the reset below is skipped.
                    foreach (int item in LocalDataManager.GuideData.guides)
                    {
                        //进入过困难挑战
                        if (ConvertGuideId(item) > GuideId.EquipButton)
                        {
                            LocalDataManager.GuideData.guides.Clear();
                            foreach (var i in _guideCfg)
                            {
                                LocalDataManager.GuideData.guides.Add(i.Value.ID);
                            }
                            return;
                        }
                    }

                    // No earlier Hard entry was found, so progress resets and the starter rewards
                    // are granted again.
                    LocalDataManager.GuideData.Clear();
                    LocalDataManager.EquipPackData.Clear();
                    LocalDataManager.TalentData.Clear();
                    LocalDataManager.ActiveSkillData.Clear();
                    LocalDataManager.PlayerData.Clear();
                    ItemModel.Instance.Add("GuideInit", GetGuideItems(), false);
                    //内置新手引导
                    foreach (var item in _guideCfg)
                    {
                        // Guides set for an earlier map (ReMap below the current one) are marked
                        // done, so only this map's guides remain to play.
                        if (item.Value.ReMap < curMap)
                        {
                            LocalDataManager.GuideData.guides.Add(item.Value.ID);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 检查章节引导
        /// </summary>
        public bool ContinueChapterGuide()
        {
           // With EquipButton at 30, a last guide of 10 gives true, 13 gives true unless it is
           // FailReturn, and 14 gives false.
           var lastGuide  =  GetLastGuide();
            // True when the last guide is before EquipButton - 19, or before EquipButton - 16 but not
            // FailReturn; these offsets rely on the GuideId enum ordering.
            return lastGuide < GuideId.EquipButton - 19 ||
                  (lastGuide < GuideId.EquipButton - 16 && lastGuide != GuideId.FailReturn);
        }

        /// <summary>
        /// 最后进行的引导
        /// </summary>
        /// <returns></returns>
        public GuideId GetLastGuide()
        {
            // Starts at BattleTips1, so an empty list, or one whose IDs convert only to lower
            // values, returns BattleTips1.
            GuideId lastguide = GuideId.BattleTips1;
            foreach (var id in LocalDataManager.GuideData.guides)
            {
                var guideId = ConvertGuideId(id);
                if (lastguide < guideId)
                {
                    lastguide = guideId;
                }
            }
            return lastguide;
        }

        public List<ItemData> GetGuideItems()
        {
            // Uses the highest unlocked map, not the current one; any map other than 1 or 2
            // returns null.
            int curMap = MapModel.Instance.GetTopMap();
            switch (curMap)
            {
                case 1:
                case 2:

                    List<ItemData> items = new List<ItemData>();
                    items.Add(new ItemData(ItemID.GoldKey, 1));
                    //金币
                    items.Add(new ItemData(ItemID.Gold, 2500) );
                    items.Add(new ItemData(ItemID.Exp, 110));
                    items.Add(new ItemData(209007, 1));
                    items.Add(new ItemData(ItemID.TalentSkill, 10));           
                    return items;
            }
            return null;
        }
        public bool IsGuideOver()
        {
            //新手引导已经完成
            var lastGuide = GetLastGuide();
            // The tutorial counts as finished once any recorded guide reaches EquipButton or later.
            return lastGuide >= GuideId.EquipButton;
        }
        private void CheckGuide(string guideKey)
        {
            int curMap = MapModel.Instance.GetCurMap();
            // Guides run only on maps up to Hard.
            if (curMap > (int)DifficultyType.Hard)
            {
                return;
            }
            if (_guideCfg.ContainsKey(guideKey))
            {
                var guideCfg = _guideCfg[guideKey];
                List<int> preGuides = guideCfg.PreGuide.ToListInt();
                // Prerequisites are alternatives: one recorded ID, or a listed 0, is enough. An
                // empty PreGuide list needs nothing.
                if (preGuides.Count > 0)
                {
                    bool find = false;
                    foreach (var pre in preGuides)
                    {
						//新手0不需要
						if(pre == 0 || LocalDataManager.GuideData.guides.Contains(pre))
                        {
							find = true;
							break;
						}
                    }
                    if (!find)
                    {
                        return;
                    }
                }
                //休闲改过后可开始
                if (!LocalDataManager.GuideData.guides.Contains(guideCfg.ID))
                {
                    // A guide already recorded never reopens. The guide is not recorded here;
                    // EndGuide adds it, so a guide that never reaches EndGuide opens again on the
                    // next check.
                    PreGuideHandle(guideCfg.ID);
                    Singleton<WindowManager>.Instance.OpenWindow((uint)UIWindowId.UI_GUIDE, guideCfg.ID);
                    _currentGuide = guideCfg.ID;
                    LocalDataManager.GuideData.Save();
                    DispatchEvent(GuideEvent.GUIDE_START);
                   
                    AnalyticsModel.Instance.TrackGuide(_currentGuide); 
                }
                
            }
        }

        private void PreGuideHandle(int guideId)
        {
            // IDs not in _guideIds fall back to the enum default. These three guides pause the
            // battle, and EndGuideHandle resumes it for a partly different set.
            _guideIds.TryGetValue(guideId, out GuideId gid);
            switch (gid)
            {
                case GuideId.BattleTips1:
                case GuideId.BattleTips1 + 2:
                case GuideId.BattleTips1 + 3:
                    BattleManager.Instance.GamePause(true);
                    break;
            }
        }

        /// <summary>
        /// Looks up the config by numeric ID and does nothing if it is missing.
        /// </summary>
        public void CheckGuide(int id)
        {
            var cfg = GuideConfig.Get(id);
            if (cfg != null)
            {
                CheckGuide(cfg.Key);
            }
        }
        public void CheckGuide(GuideId id)
        {
            CheckGuide(id.ToString());
        }
        public void EndGuide(GuideId id)
        {
            // Searches for the config ID whose enum value matches; nothing happens if the enum
            // value has no config.
            foreach (var item in _guideIds)
            {
                if (id == item.Value)
                {
                    EndGuide(item.Key);
                    return;
                }
            }
        }
        private void EndGuideHandle(int guideId)
        {
            _guideIds.TryGetValue(guideId, out GuideId gid);
            switch (gid)
            {
                case GuideId.BattleTips1 + 1:
                case GuideId.BattleTips1 + 2:
                case GuideId.HandDrag:
                    BattleManager.Instance.GamePause(false);
                    break;
            }
        }

        public void EndGuide(int id)
        {
            // Only the guide currently open can end, and only once; repeated or stale calls return
            // without saving or dispatching.
            if (_currentGuide != id || LocalDataManager.GuideData.guides.Contains(id))
            {
                return;
            }
            EndGuideHandle(id);
            LocalDataManager.GuideData.guides.Add(id);
            LocalDataManager.GuideData.Save();
            // GUIDE_END carries the finished guide's config ID.
            DispatchEvent(GuideEvent.GUIDE_END, _currentGuide);
            LocalDataManager.GuideData.Save();
        }

        public GuideId GetCurrentGuide()
        {
            // Returns Over when no guide has opened or the stored ID has no enum mapping.
            if (_guideIds.ContainsKey(_currentGuide))
            {
                return _guideIds[_currentGuide];
            }
            return GuideId.Over;
        }

        public GuideId ConvertGuideId(int guideId)
        {
            // Unknown IDs return default(GuideId), because TryGetValue leaves the out value at its
            // default.
            _guideIds.TryGetValue(guideId, out GuideId gid);
            return gid;
        }

        /// <summary>
        /// KEY为GuideId的定义
        /// </summary>
        /// <param name="guideKey"></param>
        public void ContinueGuide(string guideKey)
        {
            if (_guideCfg.ContainsKey(guideKey))
            {
                //休闲模式，防止上一个引导没显示完
                if (_currentGuide == _guideCfg[guideKey].ID)
                {
                    // Acts only when the named guide is the one open: the window closes, the guide
                    // is recorded as done, and then the next configured guide is checked, which
                    // still needs its prerequisites.
                    Singleton<WindowManager>.Instance.CloseWindow((uint)UIWindowId.UI_GUIDE);
                    EndGuide(_currentGuide);
                    CheckGuide(_guideCfg[guideKey].Next);
                }
               
            }
        }

        public void ContinueGuide(GuideId guideKey)
        {
            ContinueGuide(guideKey.ToString());
        }

        /// <summary>
        /// 检查引导是否刚开始
        /// </summary>
        /// <returns></returns>
        public bool CheckFirst()
        {
            // True only while no guide has opened in this session and none is recorded.
            return _currentGuide == 0 && LocalDataManager.GuideData.guides.Count == 0;
        }
    }
}
