namespace JalveDex
{
    public static class BroadParam
    {
        #region 常量定义

        /// <summary>
        ///     向大厅同步所有状态的玩家
        /// </summary>
        public static int Sync_hall_notoffline_stand_player_list => 100; //nStand ==1 大厅未掉线玩家站立列表

        public static int Sync_hall_offline_count => 100; //nOffline == 有多少个掉线需要恢复的玩家

        /// <summary>
        ///     向大厅上报玩家掉线
        /// </summary>
        public static int Report_hall_player_offline => 100; //String nUserID 原生ID  String szEntityID 镜像ID

        #endregion
    }
}
