using System;
using System.Collections.Generic;
using GHGameKit;
using JalveDex;

/// <summary>
/// A run's save: built by SaveDataManager.UpdateWaitSaveData, written by SaveToJson as
/// {m_sClass, m_sKey, m_szItems} and read back by LoadSaveData through JsonU.LoadUNoErr, keyed by
/// m_sKey (0 for the one record a save holds).
/// </summary>
[Serializable]
public class SaveData : BasicCfg
{
    public int m_sKey;
    public override int Id => m_sKey;

    public bool isRewardMode;
    public int rewardMultiple;
    public int saveState;
    public SavePartnerData partnerData;
    public SaveBuff[] szBuffData;
    public SaveItem[] szItemData;
    public SaveDropItem[] szDropItem;
    public SaveWeaponData[] szWeaponData;
    public WeaponLibraryInfo[] weaponLibraryInfo;
    public SaveNpcInfo[] szNpcInfo;
    public SaveStage stageData;
    /// <summary>Dashes left.</summary>
    public float dashCount;
    public int reviveCount;
    public SaveOperatorParameter operatorParameter;
    public int[] saveUnLockAffix;
    public int[] szUnlockModuleId;
    public long totleDamage;
    public long maxDamage;
    /// <summary>Battle.Grpc.RoomPlayer, base64.</summary>
    public string roomPlayerResultSnapshot;
    /// <summary>Battle.Grpc.GameOverPlayerInfo, base64.</summary>
    public string gameOverPlayerSnapshot;
    /// <summary>Kills per monster type, in pairs: type id, count.</summary>
    public List<int> currentLevelMonsterTypeKillCount;
    public int currentLevelMonsterTypeKillRoomLevel;
}

[Serializable]
public class SavePartnerData
{
    public int partnerUid;
    public int partnerSaveHealth;
    public int partnerSaveArmor;
    public int[] saveszCarryAffix;
    public SaveSkill[] szSkillData;
}

[Serializable]
public class SaveSkill
{
    public int saveSkillId;
    public int saveSkillCount;
    public long saveSkillCharge;
    public int saveSkillCD;
    public int saveUniqueID;
}

[Serializable]
public class SaveBuff
{
    public int saveBuffId;
    public int saveBuffCount;
}

[Serializable]
public class SaveItem
{
    public int itemId;
    public int itemCount;
}

[Serializable]
public class SaveDropItem
{
    public int dropId;
    public int itemId;
    public int itemNum;
    public float[] pos;
    public int rot;
    public int showLevel;
    public string dropItemDetail;
}

[Serializable]
public class SaveWeaponData
{
    public int weaponDefId;
    public int saveEquipSlot;
    public int saveweapnLevel;
    /// <summary>Word entries, in pairs: entry id, value.</summary>
    public int[] saveWeaponLexion;
    public int saveMagazineCount;
    public bool isWeaponLibrary;
    public bool saveZhulingState;
    public string outWeaponLibraryWid;
    public int weaponLibraryGameUid;
}

[Serializable]
public class SaveNpcInfo
{
    public int npcId;
    public float[] pos;
    public int rot;
    public int npcCreatType;
    public int svrValue;
    public bool npcAcOpen;
    public List<SaveNpcSvrInfo> svrInfo;
}

/// <summary>
/// One service of an NPC (an element of Npc.GetNpcServiceDataJson).
/// </summary>
[Serializable]
public class SaveNpcSvrInfo
{
    public int svrType;
    public string svrData;
}

[Serializable]
public class SaveStage
{
    public int saveFixTimeSpaceId;
    public int curScenceId;
    public int saveFADepth;
    public int saveFAMaxDepth;
    public int saveLeftMilliSec;
    public int saveUseReviveCount;
    public int saveMainRouteIndex;
    public List<BossRoomInfo> saveBossRoomInfos;
    public int saveBloodBarBaseHpAttrRate;
    public int saveBloodBarBaseArmorAttrRate;
    /// <summary>Coins, in pairs: coin id, amount.</summary>
    public List<int> saveResCount;
    public List<SaveFAEle> saveszFaElement;
    public List<SaveCurDepthEle> saveszCurFAElement;
}

/// <summary>
/// One FA node's element groups, in pairs: group id, value.
/// </summary>
[Serializable]
public class SaveFAEle
{
    public int saveFALvlId;
    public List<int> saveszFaElementInfo;
}

[Serializable]
public class SaveCurDepthEle
{
    public int eleKey;
    public int eleGroupId;
    public int faEleCfgId;
}

[Serializable]
public class SaveOperatorParameter
{
    /// <summary>Shop purchases, in pairs: goods id, count.</summary>
    public List<int> shopBuyNum;
    /// <summary>Consume counts, in pairs: id, count.</summary>
    public List<int> consumeCount;
    public List<int> rougeComEffIndex;
    public List<int> rougeSelectAllSourceCount;
}
