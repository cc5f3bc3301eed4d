using System.Linq;
using System.Collections.Generic;

public class WeaponMgr
{
    public static readonly string ChangeWeaponEventName = "ChangeWeapon";
    public static readonly int MAX_CITIAO_COUNT = 5;
    /// <summary>
    /// Shared by all managers and never reset, so ids stay unique for the whole process. It is
    /// incremented without locking, so ids are only unique when created from one thread.
    /// </summary>
    static int m_uniqueID=0;
    readonly JalveDex.Partner partner;
    public WeaponMgr(JalveDex.Partner partner)
    {
        this.partner = partner;
    }
    public static int GetUniqueID()
    {
        return ++m_uniqueID;
    }
    /// <summary>
    /// 创建某个武器的子弹
    /// </summary>
    /// <param name="nWeaponID">Xml中武器Id</param>
    public WeaponItemData CreateWeaponData(JalveDex.Partner partner, JalveDex.FAUnitMode unitMode, int nWeaponID, int nItemID = 0, bool haveExtraEntry = false, PityWordEntryInfo pityWordEntryInfo = null)
    {
        WeaponItemData data = new()
        {
            m_nUniqueID = GetUniqueID()
        };
        JalveDex.DRCPNWeapon dataWeaponXml;
        JalveDex.DRCPNWeapon.m_szDict.TryGetValue(nWeaponID, out dataWeaponXml);
        if (dataWeaponXml == null)
        {
            GHGameKit.GHLog.Error(string.Format("CreateBulletData ....error ... nWeaponID={0}..not found", nWeaponID));
            return null;
        }
        data.weaponXml = dataWeaponXml;
        data.m_nBindItemID = nItemID;
        int skinId;
        if (partner.m_collectionMgr.IsWeaponHaveSkin(nWeaponID, out skinId))
        {
            data.skinId = skinId;
        }

        var addConfig = GetCurrentWaveAddCfg(unitMode);
        // A level of zero or less in the config leaves the default enhancement level untouched.
        if(addConfig != null && addConfig.m_nWeaponLvl > 0)
        {
            data.enHanCementLevel = addConfig.m_nWeaponLvl;
        }

        List<int> list;
        if (!haveExtraEntry) list = WeaponWordHelper.GetWordIdsByWave(partner, unitMode, dataWeaponXml, pityWordEntryInfo);
        else list = WeaponWordHelper.GetExtraWeaponEntry(partner, unitMode, dataWeaponXml, pityWordEntryInfo);
        data.ReplaceWords(list);
        return data;
    }

    /// <summary>
    /// Rebuilds a weapon from stored values, with no wave lookup and no skin. It still takes a
    /// fresh unique id, so skills and entries tied to an earlier id are not carried over.
    /// </summary>
    public static WeaponItemData CreateWeaponData(int weaponId, int enhanLevel, List<int> rougeIds, int nItemID = 0)
    {
        WeaponItemData data = new()
        {
            m_nUniqueID = GetUniqueID()
        };
        JalveDex.DRCPNWeapon dataWeaponXml;
        JalveDex.DRCPNWeapon.m_szDict.TryGetValue(weaponId, out dataWeaponXml);
        if (dataWeaponXml == null)
        {
            GHGameKit.GHLog.Error(string.Format("CreateBulletData ....error ... nWeaponID={0}..not found", weaponId));
            return null;
        }
        data.weaponXml = dataWeaponXml;
        data.m_nBindItemID = nItemID;
        data.enHanCementLevel = enhanLevel;
        data.ReplaceWords(rougeIds);
        return data;
    }

    JalveDex.DRCPNMGBAttAddCfg GetCurrentWaveAddCfg(JalveDex.FAUnitMode unitMode)
    {
        if (unitMode == null) return null;
        var wave = unitMode.curMonsterWave;
        // The wave index is zero-based, while the config lookup below expects a one-based wave.
        // For example, curMonsterWave 0 queries wave 1.
        if (!(wave >= 0 && unitMode.CurGMCfg != null) || unitMode.CurFNode == null) return null;
        var addConfig = JalveDex.DRCPNMGBAttAddCfg.GetCfg(unitMode.CurGMCfg.TPId, unitMode.CurFNode.m_nDepth, wave + 1);
        return addConfig;
    }

    /// <summary>
    /// Falls back to an empty item when the owner is not a Partner. The caller then gets an object
    /// with no config and no unique id.
    /// </summary>
    public WeaponItemData CreateWeaponData(JalveDex.PartnerData partData, int weaponId, int pos)
    {
        var partner = partData.m_pTargetableObj as JalveDex.Partner;
        if(partner != null)
        {
            JalveDex.FAUnitMode unitMode = partner.m_GamePlay.m_game as JalveDex.FAUnitMode;
            var item = JalveDex.DRCPNItem.GetWeaponItem(weaponId);
            return item == null
                ? CreateWeaponData(partner, unitMode, weaponId)
                : CreateWeaponData(partner, unitMode, weaponId, item.m_nItemID);
        }
        return new WeaponItemData();
    }

    public static WeaponItemData GetWeaponItemData(JalveDex.PartnerData partData, int nPos)
    {
        if (!partData.WeaponPosValid(nPos)) return null;
        return partData.weaponDic[nPos];
    }

    public static void CheooseWeapon(JalveDex.PartnerData partData, int nPos)
    {
        
    }

    public static void ActiveWeapon(JalveDex.PartnerData partData, WeaponItemData weaponItemData)
    {
        if (weaponItemData != null && partData.weaponDic.Values.Contains(weaponItemData))
        {
            ChangeWeaponAdd(partData, weaponItemData, true);
        }
    }

    public static void DisAbleWeapon(JalveDex.PartnerData partData, WeaponItemData weaponItemData)
    {
        if (weaponItemData != null)
        {
            ChangeWeaponAdd(partData, weaponItemData, false);
        }
    }

    public class DesignateWordEntryInfo
    {
        public Dictionary<int, int> rougeIds;
    }

    public class PityWordEntryInfo
    {
        public int pityQua;
        public int pityCount;
    }

    /// <summary>
    /// 增删武器技能和词条
    /// </summary>
    static void ChangeWeaponAdd(JalveDex.PartnerData partData, WeaponItemData data, bool add)
    {
        if (add)
        {
            EnsureWeaponSkill(partData, data);
            AddRougeIDs(partData, data);
        }
        else
        {
            RemoveWeaponSkill(partData, data);
            RemoveRougeIDs(partData, data);
            RemoveBuff(partData, data.m_nUniqueID);
        }
    }

    /// <summary>
    /// 确保单个武器的技能存在，不重复添加
    /// </summary>
    public static void EnsureWeaponSkill(JalveDex.PartnerData partData, WeaponItemData data)
    {
        if (partData == null || data?.weaponXml == null) return;
        AddWeaponSkill(partData, data);
    }

    /// <summary>
    /// 确保单个武器的词条存在，不重复添加
    /// </summary>
    public static void EnsureWeaponRouge(JalveDex.PartnerData partData, WeaponItemData data)
    {
        if (partData == null || data?.weaponXml == null) return;
        AddRougeIDs(partData, data);
    }

    /// <summary>
    /// 武器技能增删
    /// </summary>
    static List<int> GetWeaponSkill(JalveDex.PartnerData partData, JalveDex.DRCPNWeapon dataWeaponXml, int sourceUniqueID)
    {
        var list = new List<int>();
        //武器固定挂载技能
        if (dataWeaponXml.hitSkill != -1)
        {
            // A value of -1 in the config means no fixed hit skill.
            list.Add(dataWeaponXml.hitSkill);
        }
        //动态添加的技能
        var dynamic = partData.GetHitSkills(dataWeaponXml.Id, sourceUniqueID);
        if (dynamic.Count > 0)
        {
            list.AddRange(dynamic);
        }
        //优先用RougeData（局内修改），没有再用武器配置
        var shootSkill = partData.GetShootSkill(dataWeaponXml.Id, sourceUniqueID);
        if(shootSkill > 0)
        {
            list.Add(shootSkill);
        }
        else if (dataWeaponXml.shootSkill != -1)
        {
            list.Add(dataWeaponXml.shootSkill);
        }
        var endSkill = partData.GetDestroySkill(dataWeaponXml.Id, sourceUniqueID);
        if(endSkill > 0)
        {
            list.Add(endSkill);
        }
        else if(dataWeaponXml.m_nEndSkillId != -1)
        {
            list.Add(dataWeaponXml.m_nEndSkillId);
        }
        return list;
    }
    static void RemoveWeaponSkill(JalveDex.PartnerData partData, WeaponItemData data)
    {
        //删除武器技能列表
        var skills = GetWeaponSkill(partData, data.weaponXml, data.m_nUniqueID);
        if (skills.Count > 0)
        {
            partData.OnDeleteExtraSkill(skills, data.m_nUniqueID, JalveDex.SkillFromType.BulletEntry, data.m_nUniqueID);
        }
    }
    static void AddWeaponSkill(JalveDex.PartnerData partData, WeaponItemData data)
    {
        //添加武器技能列表
        var skills = GetWeaponSkill(partData, data.weaponXml, data.m_nUniqueID);
        AddWeaponSkillList(partData, skills, data.m_nUniqueID, JalveDex.SkillFromType.BulletEntry, data.m_nUniqueID);
    }

    static void AddWeaponSkillList(JalveDex.PartnerData partData, List<int> skillIds, int fromId, JalveDex.SkillFromType fromType, int uniqueID)
    {
        //去重
        skillIds.RemoveAll(skillId => skillId <= 0 || partData.m_szSkillListData.ContainsKey(new JalveDex.SkillKey()
        {
            m_nSkillID = skillId,
            m_nUniqueID = uniqueID
        }));
        if(skillIds.Count > 0)
        {
            var parm = new RougeComParmData() { m_mFormType = 1, m_FromUiD = uniqueID };
            partData.OnAddExtraSkill(skillIds, fromId, fromType, null, 0, 0, null, 0, parm);
        }
    }

    public static void UpdateSkill(JalveDex.PartnerData partData, WeaponItemData data, int oldSkillId, int newSkillId)
    {
        // A non-positive old id skips removal, so this can also add a first skill. The new id is
        // added with no duplicate check.
        if(oldSkillId > 0)
        {
            partData.OnDeleteExtraSkill(new List<int> { oldSkillId }, data.m_nUniqueID, JalveDex.SkillFromType.BulletEntry, data.m_nUniqueID);
        }
        var parm = new RougeComParmData() { m_mFormType = 1, m_FromUiD = data.m_nUniqueID };
        partData.OnAddExtraSkill(new List<int> { newSkillId }, data.m_nUniqueID, JalveDex.SkillFromType.BulletEntry, null, 0, 0, null, 0, parm);
    }

    public static void AddSkill(JalveDex.PartnerData partData, WeaponItemData data, int skillId)
    {
        var parm = new RougeComParmData() { m_mFormType = 1, m_FromUiD = data.m_nUniqueID };
        partData.OnAddExtraSkill(new List<int> { skillId }, data.m_nUniqueID, JalveDex.SkillFromType.BulletEntry, null, 0, 0, null, 0, parm);

    }

    public static void RemoveSkill(JalveDex.PartnerData partData, WeaponItemData data, int skillId)
    {
        partData.OnDeleteExtraSkill(new List<int>() { skillId }, data.m_nUniqueID, JalveDex.SkillFromType.BulletEntry, data.m_nUniqueID);

    }

    public static void AddWeaponRougeWord(JalveDex.PartnerData partData, WeaponItemData data, int wordId)
    {
        if (partData == null || data == null || wordId <= 0) return;

        var partner = partData.m_pTargetableObj as JalveDex.Partner;
        if (partner != null)
        {
            var rougeParm = new RougeComParmData() { m_mFormType = 1, m_FromUiD = data.m_nUniqueID};
            partner.m_rougeMgr.AddWord(wordId, partData, 0, false, false, false, rougeParm);
        }
    }

    static void RemoveRougeIDs(JalveDex.PartnerData partData, WeaponItemData data)
    {
        //武器基础词条
        var partner = partData.pPartner;
        //Rouge数据中的基础词条优先
        var id = partData.GetWeaponRougeId(data.weaponXml.Id, data.m_nUniqueID);
        if (id > 0)
        {
            partData.pPartner.m_rougeMgr.DeleteWord(id, partData, true, data.m_nUniqueID);
        }
        else
        {
            if (data.weaponXml.m_nBaseRougeID > 0)
            {
                partData.pPartner.m_rougeMgr.DeleteWord(data.weaponXml.m_nBaseRougeID, partData, true, data.m_nUniqueID);
            }
        }
        //新多词条
        foreach (var pair in data.GetWordEntries())
        {
            partner.m_rougeMgr.DeleteWord(pair.Key, partData, true, data.m_nUniqueID);
        }
        //旧多词条
        if (data.weaponXml.m_szLockRougeID != null)
        {
            partner.m_rougeSkillMgr.OnDeleteWord(data.weaponXml.m_szLockRougeID, partData, 1, data.weaponXml.m_nWeaponId);
        }
    }
    static void AddRougeIDs(JalveDex.PartnerData partData, WeaponItemData data)
    {
        var partner = partData.pPartner;
        //Rouge数据中的基础词条优先
        var id = partData.GetWeaponRougeId(data.weaponXml.Id, data.m_nUniqueID);

        if (id > 0)
        {
            partner.m_rougeMgr.AddWord(id, partData, 0, false, false, false, new RougeComParmData() { m_mFormType = 1, m_FromUiD = data.m_nUniqueID });
        }
        else
        {
            if (data.weaponXml.m_nBaseRougeID > 0)
            {
                partner.m_rougeMgr.AddWord(data.weaponXml.m_nBaseRougeID, partData, 0, false, false, false, new RougeComParmData() { m_mFormType = 1, m_FromUiD = data.m_nUniqueID });
            }
        }
        //新多词条
        foreach (var pair in data.GetWordEntries())
        {
            partner.m_rougeMgr.AddWord(pair.Key, partData, 0, false, false, false, new RougeComParmData() { m_mFormType = 1, m_FromUiD = data.m_nUniqueID });
        }
        //旧多词条
        if (data.weaponXml.m_szLockRougeID != null)
        {
            partner.m_rougeSkillMgr.OnAddWord(data.weaponXml.m_szLockRougeID, partData, 1, data.weaponXml.m_nWeaponId);
        }
    }

    public static void UpdateBaseRouge(JalveDex.PartnerData partData, WeaponItemData data, int oldId, int newId)
    {
        if (oldId > 0)
        {
            partData.pPartner.m_rougeMgr.DeleteWord(oldId, partData, true, data.m_nUniqueID);
        }
        if (newId > 0)
        {
            partData.pPartner.m_rougeMgr.AddWord(newId, partData, 0, false, false, false, new RougeComParmData() { m_mFormType = 1, m_FromUiD = data.m_nUniqueID });
        }
    }

    static void RemoveBuff(JalveDex.PartnerData partData,int uniqueID)
    {
        BuffMgr.Inst.DeleteBuffByUniqueID(partData, uniqueID);
    }

    public static JalveDex.AttrItem[] GetWeaponAttr(int nBulletID)
    {
        JalveDex.DRCPNItem dataBullet;
        JalveDex.DRCPNItem.m_szDict.TryGetValue(nBulletID, out dataBullet);

        if (dataBullet == null) return null;

        JalveDex.DRCPNWeapon dataWeaponXml;
        // Only the first ability id of the item is treated as the weapon id. The method returns
        // null if either lookup fails.
        JalveDex.DRCPNWeapon.m_szDict.TryGetValue(dataBullet.m_szAbility[0], out dataWeaponXml);

        return dataWeaponXml == null ? null : Fun.ConvertAttrList(dataWeaponXml.m_szWeaponAttr).ToArray();
    }
    public static bool HadEquipBullet(int nWeaponID, JalveDex.PartnerData partData)
    {
        if (partData.weaponDic == null) return false;
        foreach (var weapon in partData.weaponDic.Values)
        {
            if (weapon == null)
                continue;
            if (weapon.weaponXml.m_nWeaponId == nWeaponID)
                return true;
        }
        return false;
    }
}
/// <summary>
/// 武器词条属性用于排序计算
/// </summary>
public class WeaponItemSortData
{
    public int IsTeZhen;		// 是否特质
    public int Quatity;			// 品质
    public int weaponID;		// 子弹ｉｄ
    /// <summary>
    /// The argument order is (id, quality, trait), while the fields are declared in a different
    /// order.
    /// </summary>
    public WeaponItemSortData(int nWeapon, int qua, int high)
    {
        weaponID = nWeapon; IsTeZhen = high; Quatity = qua;
    }
}
/// <summary>
/// Orders by quality from high to low, then trait from high to low, then weapon id from low to
/// high. It returns 0 only for equal weapon ids with equal quality and trait.
/// </summary>
public class WeaponEffCompare : IComparer<WeaponItemSortData>
{
    public int Compare(WeaponItemSortData x, WeaponItemSortData y)
    {
        // 品质
        if (x.Quatity > y.Quatity)
        {
            return -1;
        }
        else if (x.Quatity < y.Quatity)
        {
            return 1;
        }
        // 特质
        if (x.IsTeZhen > y.IsTeZhen)
        {
            return -1;
        }
        else if (x.IsTeZhen < y.IsTeZhen)
        {
            return 1;
        }
        if (x.weaponID < y.weaponID)
        {
            return -1;
        }
        else if (x.weaponID > y.weaponID)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
}
