using System.Collections.Generic;
using System.Threading.Tasks;
using Battle.Grpc;
using Battle.RpcService;
using UnityEngine;

/// <summary>
/// One player of a battle room: what the battle manager sent at room creation and what the run
/// adds to it (RoomPlayerMapper copies it to and from the gRPC RoomPlayer).
/// </summary>
public partial class RoomPlayerData
{
    public long uid;
    public string roomId;
    public int partnerID;
    public int reviveCount;
    public int critCount;
    public int openMysteriousChestCount;
    public long maxDamage;
    public long totalDamage;

    public Dictionary<int, int> battleItems = new Dictionary<int, int>();
    public Dictionary<int, int> buyItems = new Dictionary<int, int>();
    public List<BattleWeapon> upWeapons = new List<BattleWeapon>();
    public List<BattleWeapon> pickWeapons = new List<BattleWeapon>();
    public Dictionary<int, Dictionary<int, int>> lexiconsDict = new Dictionary<int, Dictionary<int, int>>();
    public Dictionary<int, SSLevelWeaponKillWayCount> deadMonster = new Dictionary<int, SSLevelWeaponKillWayCount>();
    public Dictionary<int, SSLevelWeaponKillWayCount> deadMonsterType = new Dictionary<int, SSLevelWeaponKillWayCount>();
    public Dictionary<int, SSBattleCollectionsInfo> unlockCollecList = new Dictionary<int, SSBattleCollectionsInfo>();
    public Dictionary<int, SSCollectionsInfo> battleCollecList = new Dictionary<int, SSCollectionsInfo>();
    public List<SSWeaponRes> weaponInfo = new List<SSWeaponRes>();
    public List<GameOverWeaponRes> HandsWeapons = new List<GameOverWeaponRes>();
    public List<int> m_szUnLockModuleId = new List<int>();

    /// <summary>Kills per monster type in the current level (type id → count), and that level.</summary>
    public Dictionary<int, int> currentLevelMonsterTypeKillCount = new Dictionary<int, int>();
    public int currentLevelMonsterTypeKillRoomLevel;

    public List<PendingOutsideShopPurchase> pendingOutsideShopPurchases = new List<PendingOutsideShopPurchase>();

    /// <summary>Counts a picked item into the battle items (item id → count).</summary>
    public void RecordPickItem(int itemId, int count)
    {
        battleItems.TryGetValue(itemId, out int had);
        battleItems[itemId] = had + count;
    }

    /// <summary>
    /// Gives back the price of each outside-shop purchase the server never confirmed, through the
    /// battle manager; a purchase is marked refunded only when the battle manager accepts it.
    /// </summary>
    public async Task RefundPendingOutsideShopPurchasesAsync(string reason)
    {
        foreach (PendingOutsideShopPurchase purchase in pendingOutsideShopPurchases)
        {
            if (purchase == null || purchase.settled || purchase.refunded) continue;
            var req = new SSBattleUpdateItemReq { RoomId = roomId ?? "", Uid = uid, OpType = 1 };
            req.Items.Add(purchase.priceType, purchase.price);
            purchase.refunded = await BattleMgrClient.Instance.BattleUpdateItemAsync(req);
            Debug.Log($"[RoomPlayerData] refund reason={reason}, uid={uid}, goodsId={purchase.goodsId}, priceType={purchase.priceType}, price={purchase.price}, refunded={purchase.refunded}");
        }
    }
}
