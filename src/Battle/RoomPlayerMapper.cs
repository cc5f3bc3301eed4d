/*
 * Copies a player's battle record between the local RoomPlayerData object and the gRPC RoomPlayer
 * message, in both directions. ToGrpcRoomPlayer builds a new message from the local fields and
 * skips any collection that is null. RestoreFromGrpcRoomPlayer works the other way and replaces
 * each restored collection on the local object with a newly built one. Both directions use the
 * same kill-count conversion, which clones every entry so the message and the local object never
 * share an SSLevelWeaponKillWayCount instance.
 */
using System.Collections.Generic;
using Battle.Grpc;

namespace Battle
{
    /// <summary>
    /// RoomPlayerData 与 gRPC RoomPlayer 之间的字段拷贝工具。
    /// </summary>
    public static class RoomPlayerMapper
    {
        /// <summary>
        /// Builds a new dictionary with cloned values. A null input gives an empty dictionary, and
        /// a null entry value becomes an empty SSLevelWeaponKillWayCount, so the caller always gets
        /// a non-null dictionary to add to the message map.
        /// </summary>
        private static IDictionary<int, SSLevelWeaponKillWayCount> ConvertDeadMonsterToProto(
            Dictionary<int, SSLevelWeaponKillWayCount> csharpData)
        {
            var result = new Dictionary<int, SSLevelWeaponKillWayCount>();
            if (csharpData == null) return result;

            foreach (var entry in csharpData)
            {
                result[entry.Key] = entry.Value?.Clone() ?? new SSLevelWeaponKillWayCount();
            }
            return result;
        }

        /// <summary>
        /// proto 字典 → C# Dictionary 的转换
        /// </summary>
        public static Dictionary<int, SSLevelWeaponKillWayCount> ConvertDeadMonsterToCSharp(
            IDictionary<int, SSLevelWeaponKillWayCount> protoData)
        {
            // Uses the same cloning as the proto direction, so the result is independent of the
            // message. For example, a map {3: X} gives a new dictionary {3: clone of X}, and
            // changing it leaves X untouched.
            var result = new Dictionary<int, SSLevelWeaponKillWayCount>();
            if (protoData == null) return result;

            foreach (var entry in protoData)
            {
                result[entry.Key] = entry.Value?.Clone() ?? new SSLevelWeaponKillWayCount();
            }
            return result;
        }

        /// <summary>
        /// Wraps one inner dictionary in an SSInt32Map message. A null input gives an empty map
        /// rather than a null value, so every lexicon key still gets an entry.
        /// </summary>
        private static SSInt32Map ConvertIntDictionaryToProto(Dictionary<int, int> csharpData)
        {
            var result = new SSInt32Map();
            if (csharpData != null)
            {
                result.Values.Add(csharpData);
            }
            return result;
        }

        /// <summary>
        /// RoomPlayerData → 新建的 gRPC RoomPlayer。
        /// </summary>
        public static RoomPlayer ToGrpcRoomPlayer(RoomPlayerData player, int ready = 1)
        {
            // player must not be null, because the initializer reads its fields directly. ready
            // defaults to 1 and is the only field here that is not taken from player.
            var roomPlayer = new RoomPlayer
            {
                Uid = player.uid,
                PartnerId = player.partnerID,
                Ready = ready,
                ReviveCount = player.reviveCount,
                CritNum = player.critCount,
                OpenMysteryBoxCount = player.openMysteriousChestCount,
                MaxDamage = player.maxDamage,
                TotalDamage = player.totalDamage,
            };

            // Each collection below is copied only when it is non-null, so a null field on the
            // player leaves the matching message field empty.
            if (player.battleItems != null)
                roomPlayer.BattleItems.Add(player.battleItems);
            if (player.buyItems != null)
                roomPlayer.BuyItems.Add(player.buyItems);

            // 武器转换
            if (player.upWeapons != null)
                roomPlayer.UpWeapon.Add(player.upWeapons);
            if (player.pickWeapons != null)
                roomPlayer.PickWeapon.Add(player.pickWeapons);
            if (player.lexiconsDict != null)
            {
                foreach (var kvp in player.lexiconsDict)
                {
                    // Each inner lexicon dictionary is wrapped separately under its own key. A
                    // null inner dictionary becomes an empty map, so the key is still sent.
                    roomPlayer.LexiconsDict.Add(kvp.Key, ConvertIntDictionaryToProto(kvp.Value));
                }
            }

            // DeadMonster 转换
            if (player.deadMonster != null)
            {
                // Kill counts go through the cloning helper, while the item, weapon and collection
                // fields above and below are added as given.
                var dmProto = ConvertDeadMonsterToProto(player.deadMonster);
                roomPlayer.DeadMonster.Add(dmProto);
            }
            if (player.deadMonsterType != null)
            {
                var dmTypeProto = ConvertDeadMonsterToProto(player.deadMonsterType);
                roomPlayer.DeadMonstertype.Add(dmTypeProto);
            }
            if (player.unlockCollecList != null)
                roomPlayer.UnlockCollecList.Add(player.unlockCollecList);
            if (player.battleCollecList != null)
                roomPlayer.CollecList.Add(player.battleCollecList);

            // Weapons 转换
            if (player.weaponInfo != null)
                roomPlayer.WeaponInfo.Add(player.weaponInfo);
            if (player.HandsWeapons != null)
                roomPlayer.HandsWeaponInfo.Add(player.HandsWeapons);

            // Module ids are appended one at a time, in list order.
            if (player.m_szUnLockModuleId != null)
            {
                for (var i = 0; i < player.m_szUnLockModuleId.Count; ++i)
                {
                    roomPlayer.UnlockModules.Add(player.m_szUnLockModuleId[i]);
                }
            }

            return roomPlayer;
        }

        /// <summary>
        /// 用服务器回包里的 RoomPlayer 字段覆盖本地 RoomPlayerData。
        /// proto → C#。player 或 roomPlayer 为 null 时直接返回。
        /// </summary>
        public static void RestoreFromGrpcRoomPlayer(RoomPlayerData player, RoomPlayer roomPlayer)
        {
            // Returning early leaves the local data unchanged when either side is missing.
            if (player == null || roomPlayer == null) return;

            // ------- 结算统计 -------
            player.reviveCount = roomPlayer.ReviveCount;
            player.critCount = roomPlayer.CritNum;
            player.openMysteriousChestCount = roomPlayer.OpenMysteryBoxCount;
            player.maxDamage = roomPlayer.MaxDamage;
            player.totalDamage = roomPlayer.TotalDamage;

            // ------- 道具 / 武器 / 词条 -------
            player.battleItems     = new Dictionary<int, int>(roomPlayer.BattleItems);
            // Each collection field is replaced by a new object rather than cleared, so code that
            // kept the previous list or dictionary still sees the old contents. Uid, PartnerId and
            // Ready are not copied back.
            player.buyItems        = new Dictionary<int, int>(roomPlayer.BuyItems);
            // 武器用 Clone 深拷贝，与 proto 实例解耦
            player.upWeapons       = new List<BattleWeapon>();
            // Each weapon is cloned as it is added, so editing the local list does not change the
            // message's weapons.
            foreach (var w in roomPlayer.UpWeapon)  player.upWeapons.Add(w.Clone());
            player.pickWeapons     = new List<BattleWeapon>();
            foreach (var w in roomPlayer.PickWeapon) player.pickWeapons.Add(w.Clone());
            player.lexiconsDict    = new Dictionary<int, Dictionary<int, int>>();
            foreach (var kv in roomPlayer.LexiconsDict)
            {
                // A null inner map becomes an empty dictionary, so every lexicon key from the
                // message is kept locally.
                player.lexiconsDict[kv.Key] = kv.Value == null
                    ? new Dictionary<int, int>()
                    : new Dictionary<int, int>(kv.Value.Values);
            }

            // ------- 怪物击杀统计 -------
            player.deadMonster        = ConvertDeadMonsterToCSharp(roomPlayer.DeadMonster);
            // The message field DeadMonstertype fills the local deadMonsterType.
            player.deadMonsterType    = ConvertDeadMonsterToCSharp(roomPlayer.DeadMonstertype);

            // ------- 图鉴 / 解锁收集 -------
            player.unlockCollecList   = new Dictionary<int, SSBattleCollectionsInfo>();
            // Null message values become an empty SSBattleCollectionsInfo, and all other values
            // are cloned.
            foreach (var kv in roomPlayer.UnlockCollecList)
                player.unlockCollecList[kv.Key] = kv.Value?.Clone() ?? new SSBattleCollectionsInfo();
            player.battleCollecList   = new Dictionary<int, SSCollectionsInfo>();
            foreach (var kv in roomPlayer.CollecList)
                player.battleCollecList[kv.Key] = kv.Value?.Clone() ?? new SSCollectionsInfo();

            // ------- 武器信息 / 手持武器 -------
            player.weaponInfo         = new List<SSWeaponRes>();
            foreach (var w in roomPlayer.WeaponInfo)
                player.weaponInfo.Add(w.Clone());
            player.HandsWeapons       = new List<GameOverWeaponRes>();
            // HandsWeaponInfo in the message fills HandsWeapons locally, with each item cloned.
            foreach (var w in roomPlayer.HandsWeaponInfo)
                player.HandsWeapons.Add(w.Clone());

            // ------- 模块解锁状态 -------
            player.m_szUnLockModuleId = new List<int>(roomPlayer.UnlockModules);
        }
    }
}
