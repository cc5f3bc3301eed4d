/*
 * Plain data holders for weapon library entries, weapons being taken out, and the display payload
 * of the hub consultation desk. WeaponLibraryInfo numbers its instances from a static counter,
 * which SetIndex can reset.
 */
using JalveDex;
using System.Collections.Generic;

public class WeaponLibraryInfo
{
    /// <summary>
    /// Shared by every instance: each construction takes the current value as uid and then
    /// increments it.
    /// </summary>
    private static int index = 0;
    public int uid;      // weapon uid
    public int weaponDefId;      // weapon id
    public int weaponLevel;      // weapon level
    public int equipSlot;   // 武器装备栏  -1
    public string outWeaponLibraryWid;
    public int[] worldEntitys;       // 武器词条id
    public int RemainRefine;       // 剩余可洗练
    public long ownerTime;
    public bool hasEtching;
    public WeaponLibraryInfo()
    {
        this.uid = index;
        this.weaponLevel = 0;
        index++;
    }
    /// <summary>
    /// Example: SetIndex(100) followed by two constructions gives uids 100 and 101.
    /// </summary>
    public static void SetIndex(int startIndex)
    {
        index = startIndex;
    }
}

public class TakeWeaponLibraryInfo
{
    /// <summary>
    /// This uid is a string, unlike the int uid of WeaponLibraryInfo.
    /// </summary>
    public string uid;      // weapon uid
    public int weaponDefId;      // weapon id
    public int weaponLevel;      // weapon level
    public int[] worldEntitys;       // 武器词条id
    public bool isGameWeaponLib; //是否要转入游戏 
    public long ownerTime;
    public bool hasEtching;
}

/// <summary>
/// 枢纽咨询台显示项
/// </summary>
public class FAModelStoreShowCTEntry
{
    public int WordEntryId;
    public int EffectiveNum;
}

/// <summary>
/// 枢纽咨询台显示项
/// </summary>
public class FAModelStoreShowToolEntry
{
    public int ItemId;
    public int Count;
}
public class FAModelStoreShowData
{
    public string GMName = string.Empty;
    public int CurStage;
    public string SubTitleOrBossDisplayName = string.Empty;
    public int PartnerId;
    public int CurrentRoomDepth;       // 当前层数
    /// <summary>
    /// 每种类型一条数据
    /// </summary>
    public List<RougeSkill.WordEntryData> CiTiaoEntries = new List<RougeSkill.WordEntryData>();
    public List<FAModelStoreShowToolEntry> ToolEntries = new List<FAModelStoreShowToolEntry>();
    public List<int> liupaiList;
    public int MaxRoomDepth;       // 最大层
    public int PayTwice;
    public int NoteInfo;
    public int CostSeconds;         // 本次挑战花费时间
    public int GameModeMaxSeconds;
    /// <summary>
    /// Stored as an int flag rather than a bool.
    /// </summary>
    public int IsNewCostTimeRecord;       // 是否新的最快记录 0=否 1=是
    public long TotalHurt;       // 总输出
    public long MaxHurt;       // 最大单次输出
    public List<WeaponItemData> weaponItem;
    public List<int> pickEquipList;
    public List<int> pickBattleItemList;
    public List<int> pickMoneyList;
    /// <summary>
    /// Room depths at which bosses appear, alongside the bossNum count.
    /// </summary>
    public int[] BossRoomDepths;
    public int bossNum;
}
