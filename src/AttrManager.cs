/*
 * Holds the attribute bookkeeping types used in combat. These cover per-shot temporary attributes
 * and states, per-tag attribute lists that can be added to and subtracted from, and a shared
 * default attribute map built once from DRCPNAttrLimit. There is also a queue of reusable AttrData
 * objects, plain carriers for damage and skill-damage settings, and a battle log. NextShootData
 * fills a TempAttrData through action ids and flags, and a fired projectile takes a clone of it.
 * BattleLog is a scene singleton that sums damage and counts; its per-target TargetHurt entries
 * exist only for lock ids registered through BatLog_CreateTarget. AttrManager.InitAttrOrigin has
 * to run before CreateDefAttr or CloneDefAttrDic, which otherwise work from an empty default map.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GHGameKit;
using JalveDex;

/// <summary>
/// Temporary attributes for one shot: a growing flat list of values plus a fixed state array with
/// m_nTempStateCount slots.
/// </summary>
public class TempAttrData
{
    public const int m_nTempStateCount = 3;

    /// <summary>
    /// These static indexes pick slots in m_szState, so each must stay below m_nTempStateCount (3)
    /// or NextShootData writes out of range.
    /// </summary>
    public static int m_Index_BaoJi = 0;
    public static int m_Index_BaoTou = 1;
    public static int m_Index_DoAction = 2;

    /// <summary>
    /// 10 is only the starting capacity; the list grows as AddTempAttrs appends.
    /// </summary>
    public List<int> m_szAttr = new List<int>(10);
    public int[] m_szState = new int[m_nTempStateCount];

    /// <summary>
    /// Appends the values in order without merging, so passing the same array twice stores every
    /// value twice; a null array is ignored.
    /// </summary>
    public void AddTempAttrs(int[] szAttrs)
    {
        if (szAttrs == null)
            return;
        m_szAttr.AddRange(szAttrs);
    }

    /// <summary>
    /// Empties the list and zeroes the states, so later AddTempAttrs calls start from nothing.
    /// </summary>
    public void CleanAttr()
    {
        int i;
        m_szAttr.Clear();
        for (i = 0; i < m_szState.Length; i++)
        {
            m_szState[i] = 0;
        }
    }

    /// <summary>
    /// The copy gets its own list and its own state array, so a later CleanAttr on the source
    /// leaves the clone unchanged.
    /// </summary>
    public TempAttrData Clone()
    {
        TempAttrData pData = new TempAttrData();
        pData.m_szAttr.AddRange(m_szAttr);
        m_szState.CopyTo(pData.m_szState, 0);
        return pData;
    }
}

/// <summary>
/// Keeps one int list per tag string; values for the same tag are combined through the Fun list
/// helpers.
/// </summary>
public class TagAttrData
{
    public Dictionary<string, List<int>> m_szTagAttr = new Dictionary<string, List<int>>();

    /// <summary>
    /// 叠加标签值
    /// </summary>
    /// <param name="sTag"></param>
    /// <param name="szAttr"></param>
    public void AddValue(string sTag, int[] szAttr, string sFrom="")
    {
        // The first add for a tag copies szAttr into a new list. Later adds merge into the stored
        // list through Fun.ArrayPlusToList.
        List<int> pValue = null;
        m_szTagAttr.TryGetValue(sTag, out pValue);
        if (pValue == null)
        {
            pValue = new List<int>();
            pValue.AddRange(szAttr);
            m_szTagAttr.Add(sTag, pValue);
        }
        else
        {
            Fun.ArrayPlusToList(pValue, szAttr);
        }
    }


    /// <summary>
    /// 减去标签值
    /// </summary>
    /// <param name="sTag"></param>
    /// <param name="szAttr"></param>
    public void SubValue(string sTag, int[] szAttr, string sFrom = "")
    {
        // Subtraction never creates an entry, so subtracting from a tag that was never added
        // leaves the dictionary unchanged.
        List<int> pValue = null;
        m_szTagAttr.TryGetValue(sTag, out pValue);
        if (pValue == null)
        {
            return;
        }
        Fun.ArraySubToList(pValue, szAttr);
    }

    /// <summary>
    /// 清空标签值
    /// </summary>
    /// <param name="sTag"></param>
    public void DelTagKey(string sTag, string sFrom = "")
    {
        // Drops the whole list for the tag; an unknown tag is a no-op because Dictionary.Remove
        // just returns false.
        m_szTagAttr.Remove(sTag);
    }
    public List<int> GetTagAttr(string sTag)
    {
        // Returns the stored list itself rather than a copy, so changes made by the caller change
        // the tag's value; returns null for an unknown tag.
        List<int> pValue = null;
        m_szTagAttr.TryGetValue(sTag, out pValue);
        return pValue;
    }
}

public static class AttrManager
{
    /// <summary>
    /// Guards InitAttrOrigin so it fills the default map once; later calls return at once, even if
    /// the config dictionary changed since.
    /// </summary>
    private static bool HadInit = false;
    public static int[] m_szCallOriginAttrID = new int[] { 1002 };
    public static int[] m_szCallRuntimeAttrID = new int[] { 1021, 1028, 1001 };
    private static AttrMap m_dicAttrDef = new AttrMap();
    public static void InitAttrOrigin()
    {
        if (HadInit)
            return;
        HadInit = true;
        int nID;
        int nValue;
        // Each DRCPNAttrLimit entry adds its Id with its default value converted by an int cast.
        foreach (var pData in DRCPNAttrLimit.m_szDict)
        {
            nValue = (int)pData.Value.m_nDefValue;
            nID = pData.Value.Id;

            m_dicAttrDef.Add(nID, nValue);
        }
    }

    /// <summary>
    /// Hands out the result of Clone() instead of the shared default map.
    /// </summary>
    public static AttrMap CreateDefAttr()
    {
        return m_dicAttrDef.Clone();
    }
    /// <summary>
    /// Writes the defaults into an existing map; keys present only in baseDic are not touched.
    /// </summary>
    public static void CloneDefAttrDic(AttrMap baseDic)
    {
        AttrManager.CopyValue(m_dicAttrDef, baseDic);
    }

    /// <summary>
    /// Assigns every key of fromDic into toDic through the indexer; other keys of toDic are left as
    /// they were.
    /// </summary>
    public static void CopyValue(AttrMap fromDic, AttrMap toDic)
    {
        foreach (var pKey in fromDic)
        {
            toDic[pKey.Key] = fromDic[pKey.Key];
        }
    }
    /// <summary>
    /// Unknown ids and attributes of type 1 print the raw number. Other types treat the value as
    /// hundredths: 1234 becomes 12.34 and prints as "12.34%".
    /// </summary>
    public static string AttrvalueToStr(int nAttrIndex, long nValue)
    {
        DRCPNAttrLimit pData;
        DRCPNAttrLimit.m_szDict.TryGetValue(nAttrIndex, out pData);
        if (pData == null)
        {
            return nValue.ToString();
        }
        else if(pData.m_nAttrType==1)
             return nValue.ToString();
        else
        {
            float data = nValue * 0.01f;
            return $"{data.ToString("F2")}%";
        }
    }

    /// <summary>
    /// Builds a key from both lock ids, the attack type and the value; for lock ids 5 and 9, type 2
    /// and value 0 this gives "AttrTag_5_9_2_0".
    /// </summary>
    public static string GetAttrTag(TargetableObjectData pAtkData, TargetableObjectData pTarData, int nAtkType, int nValue = 0) 
    {
        return $"AttrTag_{pAtkData.m_nLockId}_{pTarData.m_nLockId}_{nAtkType}_{nValue}";
    }
}

/// <summary>
/// Queue of AttrData objects for reuse; the single instance is created on first access to Inst.
/// </summary>
public class AttrPoolManager
{
    Queue<AttrData> m_qAttrDataQueue = new Queue<AttrData>();
    static AttrPoolManager _Inst;
    public static AttrPoolManager Inst
    {
        get
        {
            if (_Inst == null)
            {
                _Inst = new AttrPoolManager();
            }
            return _Inst;
        }
    }

    /// <summary>
    /// A queued object is returned as it is; nId is only used when a new AttrData has to be built.
    /// </summary>
    public AttrData GetFreeAttrData(int nId)
    {
        if (m_qAttrDataQueue.Count > 0)
        {
            AttrData pData = m_qAttrDataQueue.Dequeue();
            return pData;
        }
        else
        {
            return new AttrData(nId);
        }
    }

    /// <summary>
    /// CleanData runs before the object is queued, so the next GetFreeAttrData hands back a cleared
    /// object.
    /// </summary>
    public void RecoveryAttrData(AttrData attr)
    {
        attr.CleanData();
        m_qAttrDataQueue.Enqueue(attr);
    }
}

public class DamageInfo_C
{
    public long armor;
    public int attack_value;
    public float CD;
    public int crit;
    public long damage;
    public DamageShowType damageShowType;
    public Vector3 hitPoint;
    public int m_nHurtBoxHitType;
    public int m_nDamageTextId;
    public HurtDataForShow hurtDataForShow;
    public float liangqiangValue;
    public bool m_bIsReal;
    public int m_nHitCount;
    public int m_nShowHurtUI;
    public Vector3 m_pDamageCenterPos;
    public long nShowArmorDamage;
    public long nShowHpDamage;
    public long nSubArmor;
    public long nSubHP;
    public DamagePart part;
    public DamageFromData pFromData;
    /// <summary>
    /// Starts at -1, while every other numeric field starts at zero.
    /// </summary>
    public long nMaxDamage = -1;
}


public class DamageFromData
{
    /// <summary>
    /// Virtual so a subclass can supply its own damage source type.
    /// </summary>
    public virtual DamageFromType m_nDamageType { get; set; } = DamageFromType.None;
    public int m_nID;
    public int sourceUniqueID = 0;
}

public class HurtDataForShow
{
    public int m_nBulletID;
    public int m_nBuffID;
    public bool m_bHitHead = false;
    public bool m_bIsMiss = false;
    public bool m_bIsSpecial = false;
    public bool m_bIsInvincible = false;
    public DamageType m_nAttackType;
    public int m_nCrit = 0;
}
public class HurtParam
{
    public int m_nAttrID;
    public int m_nAttrType;
    public int m_nBaseValue;
    public int m_nPer;
    public int m_nValue;

    /// <summary>
    /// Copies each field one by one, so a field added to HurtParam must also be added here.
    /// </summary>
    public HurtParam Clone()
    {
        HurtParam pData = new HurtParam();
        pData.m_nAttrType = m_nAttrType;
        pData.m_nAttrID = m_nAttrID;
        pData.m_nPer = m_nPer;
        pData.m_nValue = m_nValue;
        pData.m_nBaseValue = m_nBaseValue;
        return pData;
    }
}
public class DamageCfgParam
{
    public DamageType m_nDamageType = DamageType.NONE;
    public int m_nShowHurtUI = 1;
    public int m_nDamageTextId = 0;
    public int[] m_szDamageTextId = new int[0];
    public int m_nValue = 0;
    public Vector3 m_pDamagePos = Vector3.zero;
    public int nTagAttr_Type = 0;
    public int nTagAttr_Value = 0;
    public int m_nHitCount = 0;

    // 是否忽略伤害豁免，伤害如果出现负值将会显示为"抵抗"，有些技能需要强制伤害为负也能显示出来
    public bool m_bIgnoreDamageImmunity = false;

    public DamageCfgParam Clone()
    {
        DamageCfgParam pData = new DamageCfgParam();

        pData.m_nDamageType = m_nDamageType;
        pData.m_nShowHurtUI = m_nShowHurtUI;
        pData.m_nDamageTextId = m_nDamageTextId;
        // The array is cloned so the copy never shares it with the source; a null array in the
        // source becomes an empty array.
        pData.m_szDamageTextId = m_szDamageTextId != null ? (int[])m_szDamageTextId.Clone() : new int[0];
        pData.m_nValue = m_nValue;
        pData.m_pDamagePos = m_pDamagePos;
        pData.nTagAttr_Type = nTagAttr_Type;
        pData.nTagAttr_Value = nTagAttr_Value;
        pData.m_nHitCount = m_nHitCount;
        pData.m_bIgnoreDamageImmunity = m_bIgnoreDamageImmunity;
        return pData;
    }
}

public class BattleLog : MonoBehaviour
{
	public static BattleLog BatLog;
	public bool IsWriteBatLog = true;
	long m_SumHurt_Hp = 0;
	long m_SumHurt_Armor = 0;
	long m_SumHurt_Shield = 0;
	int m_CreateTargetable = 0;
	int m_DeadTargetable = 0;
	Dictionary<int,TargetHurt> m_TargetInfo = new Dictionary<int,TargetHurt>();

	/// <summary>
	/// Each Awake makes the newest instance the one reached through BatLog.
	/// </summary>
	void Awake()
	{
		BatLog = this;
	}

	/// <summary>
	/// Only the first call for a lock id creates a TargetHurt and raises the create count; repeat
	/// calls change nothing.
	/// </summary>
	public void BatLog_CreateTarget(TargetableObj targetableObj)
	{
		int lockID = targetableObj.m_TargetableObjectData.m_nLockId;
		if(!m_TargetInfo.ContainsKey(lockID))
		{
			TargetHurt target = new TargetHurt(lockID,targetableObj.name);
			m_TargetInfo.Add(lockID,target);
			m_CreateTargetable++;
		}
	}

	public void BatLog_TargetDead(TargetableObj targetableObj)
	{
		// Counts every call, including repeated deaths and objects that were never registered.
		m_DeadTargetable++;
	}

	/// <summary>
	/// The totals take damage from any object, but per-target figures are kept only for registered
	/// lock ids.
	/// </summary>
	public void BatLog_Hurt(TargetableObjectData objData,DamageInfo_C damageInfo)
	{
		m_SumHurt_Hp += damageInfo.damage;
		m_SumHurt_Armor += damageInfo.armor;

		int lockID = objData.m_nLockId;
		if(!m_TargetInfo.ContainsKey(lockID)) return;
		m_TargetInfo[lockID].Log_Hurt(damageInfo);
	}

    public void BatLog_Shoot(TargetableObjectData objData)
	{
		int lockID = objData.m_nLockId;
		if(!m_TargetInfo.ContainsKey(lockID)) return;
		m_TargetInfo[lockID].Log_Shoot();
	}

	public void BatLog_Skill(TargetableObj obj)
	{
		int lockID = obj.m_TargetableObjectData.m_nLockId;
		if(!m_TargetInfo.ContainsKey(lockID)) return;
		m_TargetInfo[lockID].Log_Skill();
	}

	/// <summary>
	/// ContextMenu lets the method be run from the component's menu in the Unity editor.
	/// </summary>
	[ContextMenu("Log")]
	public void WriteBatLog()
	{
		// When logging is off, the method returns before Clear, so the totals keep adding up.
		if(!IsWriteBatLog) return;

		string totalLog = string.Format ( $"创建对象数量={m_CreateTargetable},死亡对象数量={m_DeadTargetable},总扣血={m_SumHurt_Hp},总扣甲={m_SumHurt_Armor},总扣盾={m_SumHurt_Shield}");
		string filePath = $"{System.DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss")}_Batlog";
		foreach (TargetHurt info in m_TargetInfo.Values)
		{
		}
		Clear();
	}

	/// <summary>
	/// The order matches GetFightInfoName: indexes 0 and 1 hold the counts as boxed ints, and 2 to
	/// 4 hold the sums as boxed longs.
	/// </summary>
	public System.Collections.ArrayList GetBattleLog()
	{
		System.Collections.ArrayList list  = new System.Collections.ArrayList();
		list.Add(m_CreateTargetable);
		list.Add(m_DeadTargetable);
		list.Add(m_SumHurt_Hp);
		list.Add(m_SumHurt_Armor);
		list.Add(m_SumHurt_Shield);
		return list;
	}
    public string GetFightInfoName(int index)
	{
		string info ="";
		// Any index outside 0 to 4 gives an empty string.
		switch(index)
		{
			case 0:
			info="创建对象数量";
			break;
			case 1:
			info="死亡对象数量";
			break;
			case 2:
			info="总扣血";
			break;
			case 3:
			info="总扣甲";
			break;
			case 4:
			info="总扣盾";
			break;
		}
		return info;
	}
	/// <summary>
	/// Resets every counter and drops all registered targets, so targets must be registered again
	/// before their damage is tracked.
	/// </summary>
	public void Clear()
	{
	    m_SumHurt_Hp = 0;
	    m_SumHurt_Armor = 0;
	    m_SumHurt_Shield = 0;
	    m_CreateTargetable = 0;
	    m_DeadTargetable = 0;
		m_TargetInfo.Clear();
	}
}

public class TargetHurt
{
	private int m_LockID;
	private string TargetName = "";
	long hurt_Hp = 0;
	long hurt_Armor = 0;
	int kill = 0;
	int shootCount = 0;
	int skillCount = 0;

	public TargetHurt(int lockID,string targetName)
	{
		m_LockID = lockID;
		TargetName = targetName;
	}

	public void Log_Hurt(DamageInfo_C damageInfo)
	{
		hurt_Hp += damageInfo.damage;
		hurt_Armor += damageInfo.armor;
	}

	public void Log_Skill()
	{
		skillCount++;
	}

	public void Log_Shoot()
	{
		shootCount++;
	}

	public string GetLogInfo()
	{
		
		// ZString.Format builds the line from the per-target counters; the shield slot is always 0
		// here.
		string totalLog = Cysharp.Text.ZString.Format("Name={0},LockID={1},HurtHp={2},HurtArmor={3},HurtShield={4},Kill={5},ShootCount={6},SkillCount={7}",TargetName,m_LockID,hurt_Hp,hurt_Armor,0,kill,shootCount,skillCount);
		return totalLog;
	}
}

public class DoSkillDamageParam
{
    public string sFrom = "";
    public DamageCfgParam skillDamage;
    public OnceSkillDamageParam pDamageNumParam;
    public Vector3 pDamageCenterPos;

    public object p_OtherParm = null;

    /// <summary>
    /// 技能造成伤害外层命中几率 用初始值10000计算
    /// </summary>
    public int nHitCountRate = 10000;//伤害次数概率

    //多种技能共用的伤害表现ID
    public int nSkillActionID = 0;

    /// <summary>
    /// Puts every field back to its default. pDamageNumParam gets a new object instead of null, and
    /// nHitCountRate goes back to 10000.
    /// </summary>
    public void Clear()
    {
        skillDamage = null;
		pDamageNumParam = new OnceSkillDamageParam();
		pDamageCenterPos = Vector3.zero;
		sFrom = "";
        p_OtherParm = null;
        nHitCountRate = 10000;
        nSkillActionID = 0;
    }
}
/// <summary>
/// 实体临时属性增加机制
/// </summary>
public class LinShiAttrData
{
  /// <summary>
  /// Slot indexes into m_szAttr; Num is the array size, so it must stay one above the highest
  /// index.
  /// </summary>
  public class LinShiAttrIndex
    {
        public const int Skill_Damage_AddRate = 0;
        public const int Blast_Damage_AddRate = 1;
        public const int Element_Damage_AddRate = 2;
        public const int WeaPon_Damage_AddRate = 3;
        public const int Num = 4;
    }
    private int[] m_szAttr = new int[LinShiAttrIndex.Num] ;

    /// <summary>
    /// Reading consumes the value: after adding 300 to slot 0, the first call returns 300 and the
    /// next returns 0. An index out of range returns 0 and changes nothing.
    /// </summary>
    public int GetAttrValue(int nAttrID)
    {
        int nValue = 0;
        if (nAttrID >= 0 && nAttrID < LinShiAttrIndex.Num)
        {
            nValue = m_szAttr[nAttrID];
            m_szAttr[nAttrID] = 0;  //value只用一次，用完恢复默认值
        }
        return nValue;
    }
    

    /// <summary>
    /// szAdd holds (index, amount) pairs. The first invalid index stops the loop, and earlier pairs
    /// stay applied: {1,50,7,20,0,10} adds 50 to slot 1, then stops at 7, so slot 0 is not changed.
    /// </summary>
    public void AddAttrValue(int[] szAdd)
    {
        for (int i = 0; i < szAdd.Length; i += 2)
        {
            if (szAdd[i] < 0 || szAdd[i] >= LinShiAttrIndex.Num)
            {
                return;
            }
            m_szAttr[szAdd[i]] += szAdd[i+1];
        }
    }

    public void AddAttrValue(int attr,int value)
    {
        // There is no range check here, so attr must be between 0 and Num-1 or the array access
        // throws.
        m_szAttr[attr] += value;
    }
    
}
public class NextShootData
{
    private bool m_bHasData = false;
    public bool HasData { get { return m_bHasData; } }

    public TempAttrData m_pTempAttrData = new TempAttrData();
    private List<int> m_pTempAttrAcionIds = new List<int>();

    /// <summary>
    /// Clears the recorded action ids too, so an action that already added attributes can add them
    /// again after this.
    /// </summary>
    public void ClearData()
	{
        m_bHasData = false;
        m_pTempAttrData.CleanAttr();
        m_pTempAttrAcionIds.Clear();
    }

    /// <summary>
    /// Crit and PartHead each set their state slot to 1 and mark the data as present.
    /// </summary>
    public void Crit()
    {
        m_bHasData = true;
        m_pTempAttrData.m_szState[TempAttrData.m_Index_BaoJi] = 1;
    }

    public void PartHead()
    {
        m_bHasData = true;
        m_pTempAttrData.m_szState[TempAttrData.m_Index_BaoTou] = 1;
    }

    public void DoActionOnFire(int actionID)
    {
        m_bHasData = true;
        // Stores the action id in its state slot; ClearDoActionOnFire zeroes only that slot and
        // leaves HasData set.
        m_pTempAttrData.m_szState[TempAttrData.m_Index_DoAction] = actionID;
    }

    public void ClearDoActionOnFire()
    {
        m_pTempAttrData.m_szState[TempAttrData.m_Index_DoAction] = 0;
    }

    /// <summary>
    /// Each action id adds its attributes once until ClearData. The id is recorded and HasData is
    /// set even when szAttrs is null, in which case the method returns false and a later call with
    /// the same id is also turned away.
    /// </summary>
    public bool AddTempAttr(int nActionId, int[] szAttrs)
    {
        if (m_pTempAttrAcionIds.Contains(nActionId))
        {
            return false;
        }

        m_bHasData = true;
        m_pTempAttrAcionIds.Add(nActionId);

        if (szAttrs == null)
            return false;

        m_pTempAttrData.AddTempAttrs(szAttrs);
        return true;
    }

}

public static class SkillAttrIndex
{
    public const int CD_DEL_PER = 102;          //技能冷却修正值（万分比）
    public const int CHARG_NUM = 103;           //技能胶囊弹夹数量
    public const int DO_DIS_PER = 104;          //技能技能作用距离增减修正（万分比）
    public const int BUFF_LAYERNUM = 105;       //buff叠加层数增减修正值
    public const int DAMAGE_RANGE = 106;        //技能作用范围增减修正（万分比）
    public const int ENTITY_DAMAGE_RANGE = 107; //变身型技能实体作用范围增减修正（万分比）
    public const int DURATION_PER = 108;        //技能持续时间增减修正（万分比）
    public const int ENTITY_DURATION_PER = 109; //变身型技能实体持续时间增减修正（万分比）
    public const int INTERVAL_DESC_PER = 110;   //技能作用频率（伤害跳数）增减修正（万分比）
    public const int TAGNUM = 112;   //标签统计技能数量
    public const int DAMAGE_ABNORMALSTATE = 113; //异常状态 触发概率
    public const int DAMAGE_ABNORMALSTATE_RATE = 114;//异常恢复
    public const int DURATION_TIMELONG = 115;   //技能持续时间
    public const int ENTITY_DOACTION_TIME_PER = 120; //实体技能连续动作动作时间
    public const int ENTITY_SPURT_COUNTRATE = 121;   //实体技能冲刺距离
    public const int MOVEACTION_SPEED_PER = 130;     //修改行动速度（万分比）
    public const int BULLETS_NUM = 201;   //技能子弹数量
    public const int CALL_ADDEXP_PER = 401;   //召唤物经验加成
    public const int CALL_NUM = 402;   //召唤物数量
    public const int ACTIONREPEATCOUNT = 501; //修改动作重复次数 //附加动作id
    public const int CHARG_DOALLCOUNT = 502; //技能胶囊弹夹反复次数
    public const int CHARG_NOWNUM = 602; //当前胶囊弹夹数或蓄力子弹数
    public const int CALL_MAXNUM = 603; //召唤物总上限
    public const int SkillBuffAddTime = 700;//技能BUFF附加时间
    public const int SkillBuffElementNum = 702;
    public const int SkillBuffAddElement = 800;//技能BUFF附加异常
    public const int CastBuffElementRandom = 801;//技能BUFF附加剩余异常中的一个
    public const int CALL_MONSTERID = 10000;  //头部召唤物ID
    public const int SKILLACTION_STARTINDEX = 10001;  //缓存动作开始下标
    public const int HUIXIANG_ExtAction = 10004;          //回响增加动作
    public const int QIANGHUA_ExtActionADD = 10005;          //强化时增加动作
    public const int QIANGHUA_ExtActionDEL = 10006;          //强化时去除动作
    public const int Remove_ExtAction = 10007;  //清除附加动作 [开始，结束[
    public const int Remove_ExtActionCD = 10008;  //清除附加动作 (开始， 结束[
    public const int m_nCallLNZXState1 = 10101; //龙女之仙识对应状态属性
    public const int m_nCallLNZXState2 = 10102; //龙女之仙识对应状态属性
    public const int m_nCallLNZXState3 = 10103; //龙女之仙识对应状态属性
    public const int m_nCallLNZXState4 = 10104; //龙女之仙识对应状态属性
    public const int m_nCallLNZXJHStateTimeRate = 10200; //龙女觉醒穿透时间百分比
    public const int m_nExtraEffState = 10701;              //随机次数状态数
    public const int m_nExtraEffMinCount = 10702;        // 随机范围
    public const int m_nExtraEffMaxCount = 10703;
    public const int PassDataToSkill = 90001;  //传消息给技能
    public const int Refract_Count = 890;  //再次折射数量
    public const int Refract_Range = 891;  //再次折射范围
    public const int Refract_Once_Count = 892;  //一次追踪目标数目
    public const int ScatterMuzzleProjectile_Count = 893;  //子弹枪口数量
    public const int ScatterMuzzleProjectile_Range = 894;  //子弹枪口范围
    public const int ScatterMuzzleProjectile_Speed = 895;  //子弹枪口速度
    public const int ATTRACTION_RANGE_PER = 896;  //吸引怪物范围增减修正（万分比）
    public const int ATTRACTION_DURATION_PER = 897;  //吸引怪物持续时间增减修正（万分比）
    public const int ATTRACTION_INTERVAL_PER = 898;  //吸引怪物频率增减修正（万分比）

    /// <summary>
    /// The two arrays are parallel: a position in szSkillAttrIndex maps to the same position in
    /// szAttrIndex.
    /// </summary>
    static int[] szSkillAttrIndex = new int[] { };
    static int[] szAttrIndex = new int[] { -1, 1028, 1041 };

    public static bool GetAttrIndex(int nSkillAttrIndex, out int nAttrIndex)
    {
        // Finds the skill id's position and returns the entry at that position; when the id is
        // absent, out is 0 and the result is false.
        int i = System.Array.IndexOf(szSkillAttrIndex, nSkillAttrIndex);
        if (i >= 0)
        {
            nAttrIndex = szAttrIndex[i];
            return true;
        }
        nAttrIndex = 0;
        return false;
    }

    public static bool GetSkillAttrIndexByAttrIndex(int nAttrIndex, out int nSkillAttrIndex)
    {
        // When nAttrIndex is not in szAttrIndex, out is 0 and the result is false.
        int i = System.Array.IndexOf(szAttrIndex, nAttrIndex);
        if (i >= 0)
        {
            nSkillAttrIndex = szAttrIndex[i];
            return true;
        }
        nSkillAttrIndex = 0;
        return false;
    }
}
