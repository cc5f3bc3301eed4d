using System;
using System.Collections.Generic;
using GHGameKit;

/// <summary>
/// The weapons a player put into the weapon library during the run (to take out of the run), and the
/// library weapons brought in from outside (outWeaponLibraryWid set).
/// </summary>
public class WeaponLibraryMgr
{
    public static bool m_bDebug = false;

    /// <summary>Library places in a run; 0: no limit.</summary>
    public int m_nMaxCount = 0;

    public List<WeaponLibraryInfo> weaponLibraryInfoList = new List<WeaponLibraryInfo>();

    public static void DebugLog(string tag, Func<string> msg)
    {
        if (m_bDebug)
            GHLog.Warning($"[WeaponLibrary] {tag}: {msg()}");
    }

    /// <summary>False when the library is full or already holds this weapon.</summary>
    public bool CanAddWeaponLibraryInfo(WeaponLibraryInfo info)
    {
        if (info == null || GetWeaponLibraryInfo(info.uid) != null)
            return false;
        return m_nMaxCount <= 0 || weaponLibraryInfoList.Count < m_nMaxCount;
    }

    public void OnAddWeaponLibraryInfo(WeaponLibraryInfo info)
    {
        weaponLibraryInfoList.Add(info);
        DebugLog("Add", () => $"uid={info.uid}, weaponDefId={info.weaponDefId}, count={weaponLibraryInfoList.Count}");
    }

    public WeaponLibraryInfo GetWeaponLibraryInfo(int uid)
    {
        return weaponLibraryInfoList.Find(info => info.uid == uid);
    }

    /// <summary>True when an outside library weapon (by its library id) is already in the run.</summary>
    public bool IsInGameWeaponLibraryByWId(string wid)
    {
        return !string.IsNullOrEmpty(wid) && weaponLibraryInfoList.Exists(info => info.outWeaponLibraryWid == wid);
    }
}
