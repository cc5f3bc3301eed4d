using System.Collections.Generic;
using Battle.Grpc;

/// <summary>
/// What the run records on a player's room record: shop buys, picked weapons, the outside
/// weapons the smith changed, and the kill counts of the level.
/// </summary>
public partial class RoomPlayerData
{
    /// <summary>Counts one purchase of the goods.</summary>
    public void RecordBuyItem(int goodsId)
    {
        buyItems.TryGetValue(goodsId, out int had);
        buyItems[goodsId] = had + 1;
    }

    /// <summary>A weapon the player picked up in the run.</summary>
    public void RecordPickWeapon(WeaponItemData weapon)
    {
        if (weapon == null) return;
        pickWeapons.Add(new BattleWeapon());
    }

    public void SetSSWeaponResLevel(string wid, int level)
    {
        SSWeaponRes res = FindWeaponRes(wid);
        if (res != null) res.Level = level;
    }

    public void SetSSWeaponResLexicons(string wid, int[] lexicons)
    {
        SSWeaponRes res = FindWeaponRes(wid);
        if (res == null) return;
        res.Lexicons.Clear();
        res.Lexicons.Add(lexicons);
    }

    public void SetSSWeaponResEtched(string wid, bool etched)
    {
        SSWeaponRes res = FindWeaponRes(wid);
        if (res != null) res.IsEtched = etched;
    }

    private SSWeaponRes FindWeaponRes(string wid)
    {
        if (string.IsNullOrEmpty(wid)) return null;
        return weaponInfo.Find(res => res.WId == wid);
    }

    /// <summary>
    /// The kill counts by monster type of the room level: counts kept for another level are
    /// dropped first; then each (type, count) pair of kills is added.
    /// </summary>
    public Dictionary<int, int> GetCurrentLevelMonsterTypeKillCount(int[] kills, int roomLevel)
    {
        if (currentLevelMonsterTypeKillRoomLevel != roomLevel)
        {
            currentLevelMonsterTypeKillCount.Clear();
            currentLevelMonsterTypeKillRoomLevel = roomLevel;
        }
        for (int i = 0; kills != null && i + 1 < kills.Length; i += 2)
        {
            currentLevelMonsterTypeKillCount.TryGetValue(kills[i], out int had);
            currentLevelMonsterTypeKillCount[kills[i]] = had + kills[i + 1];
        }
        return currentLevelMonsterTypeKillCount;
    }
}
