using System;

namespace GameHotfix.Game
{
    /// <summary>
    /// 玩家信息
    /// </summary>
    [Serializable]
    public class BattleData : SerializeData
    {
        /// <summary>
        /// 记录地图
        /// </summary>
        public int recordMap;
        /// <summary>
        /// 历史记录
        /// </summary>
        public int bestRecord;
    }
}
