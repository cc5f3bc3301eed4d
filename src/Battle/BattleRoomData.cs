/*
 * Serializable state record for one battle room, read and changed by BattleRoom. sceneIndex picks
 * the room's Y band, players keyed by user id controls who may join, and teamMode, haveNotReward
 * and roomResultSynced decide the save, energy pre-cost and refund steps.
 */
using System.Collections.Concurrent;
using Google.Protobuf.Collections;
using System;
using Battle.Grpc;
using JalveDex;

namespace Battle
{
    [Serializable]
    public class BattleRoomData
    {
        public string roomId;                 // 房间ID
        public string roomName;               // 房间名
        public int levelId;                   // 关卡ID
        public int levelLv;                   // 关卡等级
        /// <summary>
        /// A value of 1 enables the save sync, leave handling and energy pre-cost in BattleRoom.
        /// </summary>
        public int teamMode;                  // 组队模式
        public int gameMode;                  // 游戏模式,DEFAULTMODE,FIXSPECIALMODE,RANDOMMAPMODE
        public int levelFinishNum;            // 完成的关卡数量
        public int levelMaxNum;               // 关卡最大数量
        public int areaTargetEnd;             // 达到此难度时将会结束关卡. 0:圣殿 3:深渊 9:无尽 14:终极 ...
        /// <summary>
        /// BattleRoom.OnGameStart writes the current UTC Unix seconds here.
        /// </summary>
        public long beginTs;                  // 开始时间戳(秒)
        public long endTs;                    // 结束时间戳(秒)
        public int curDepth;                  // 当前深度
        public int maxDepth;                  // 最大深度
        public int leftSec;                   // 剩余时间/秒
        public int maxUser;                   // 最大人口数(0=单人, 1=双人, 2=三人)
        public long creator;                  // 创建者用户ID
        /// <summary>
        /// -1 marks an unassigned scene. BattleRoom derives its Y offset as (sceneIndex + 2) *
        /// 1000.
        /// </summary>
        public int sceneIndex = -1;           // 场景索引
        public string token;                  // 加密状态
        public DateTime createTime;           // 创建时间
        public DateTime lastUpdateTime;       // 最后更新时间
        /// <summary>
        /// Concurrent map. BattleRoom seeds authority sets from its keys at Initialize and clears
        /// it on removal.
        /// </summary>
        public ConcurrentDictionary<long, RoomPlayerData> players = new ConcurrentDictionary<long, RoomPlayerData>();  // 玩家列表,键=用户ID
        public int useGMNote;                 // 是否已经做过gm操作
        public string battleStoreData;        // 战局仓库数据
        public SSOrcharWarRes orcharWarRes;   // 果园战开局结果
        public int isWin;                     // 玩家是否取得战斗胜利.0未知/失败 1胜利
        /// <summary>
        /// The energy pre-cost runs only when this is 0.
        /// </summary>
        public int haveNotReward;             // 是否还有奖励未处理，FAHAVEREWARDMODE
        public int requestedRewardModeValue;  // 方舟当前调库建议最终 reward_mode，仅用于内部策略对齐
        public RepeatedField<int> bossRoomDepth = new RepeatedField<int>(); // boss难度：depth
        public int finishBossRoomNum;         // boss难度通关：finishDepth
        /// <summary>
        /// While this is false, removing the room refunds pending outside shop purchases for every
        /// player.
        /// </summary>
        public bool roomResultSynced;         // 当前房间是否已经通过正常结算链完成结果上报
        public int rewardMultiple = 1;        // 赏金词条分红倍率
        public FAUnitMode.GFReason gfReason;  // 结束原因

        public RepeatedField<int> ExtraDropGroupIds = new RepeatedField<int>();
    }
}
