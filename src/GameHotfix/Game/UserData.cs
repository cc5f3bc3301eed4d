/*
 * Saved per-user counters for login days, idle claims, sweeps, chapter statistics, ads and power
 * exchanges. The constructor stamps loginDay with the current day from DateUtils, the chapter
 * lists start empty, and lastIdleClaimTime stays 0 until LocalDataManager.InitData fills it in.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameHotfix.Game
{
    [Serializable]
    public class UserData : SerializeData
    {
        // 登录天数
        public int loginDay;

        public long lastIdleClaimTime;

        public int lastSweepDay;
        public int sweepNum;
        public int sweepAdsDay;
        public bool login;
        //上次通关
        public int lastMap;

        //上次登录
        public int lastLoginDay;

        //游戏版本号
        public string gameVersion;

        //进入各章节次数
        public List<int> enterChapterCounts = new List<int>();
        //各章节通关次数
        public List<int> enterChapterWinCounts = new List<int>();
        //各章节复活次数
        public List<int> chapterReviveCounts = new List<int>();
        //插屏广告展示次数
        public int interstitialTimes;
        /// <summary>
        /// 体力兑换次数 重置日
        /// </summary>
        public int powerExchangeDay;
        public int powerExchangeTimes;

        public int powerAdsDay;

        /// <summary>
        /// 广告领体力次数
        /// </summary>
        public int powerAdsTimes;
        public UserData()
        {
            loginDay = DateUtils.GetDays();
        }
    }
}
