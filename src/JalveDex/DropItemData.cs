/*
 * Models items dropped in a level: a base record with id, count, positions, item config and
 * display flags, plus subclasses for word-entry, weapon and equipment drops. Each subclass reports
 * its kind through nType and may take its quality from its own data before falling back to the
 * item config. SaveDetail turns a subclass's extra data into a string and LoadDetail rebuilds it:
 * word entries use a delimited text format, weapons use JSON and equipment uses a comma list. The
 * base pair saves an empty string and reads nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JalveDex
{
    public class DropItemData
    {
        public enum Type
        {
            Common,
            CiTiao,
            Bullet,
            Equip,
        }

        public uint m_uid;
        public int m_nDropId;
        public int m_nItemId;
        public int m_nItemNum;
        public Vector3 m_pCreatePos;
        public Vector3 m_pMovePos;
        public int m_nRot;
        public DRCPNItem m_pItemCfg;
        public int nPickParam = 0;

        public virtual JalveDex.DropItemData.Type nType
        {
            get => DropItemData.Type.Common;
        }

        /// <summary>
        /// Base quality is read from m_pItemCfg, so that config must be set before this is read.
        /// </summary>
        public virtual int m_nQa
        {
            get => m_pItemCfg.m_nQa;
        }

        public bool m_bIsNew = true;
        public bool m_bShowParabola = true;
        public float m_fDropLimitRadius = 0.0f;
        public int m_nDelayTime = 0;
        public int m_nShowLevel = 0;

        /// <summary>
        /// Every instance, subclasses included, takes a new id from UID.NextId, so a drop rebuilt
        /// from saved data gets a fresh m_uid unless the caller overwrites it.
        /// </summary>
        public DropItemData()
        {
            m_uid = UID.NextId();
        }

        public virtual string SaveDetail()
        {
            return "";
        }

        public virtual void LoadDetail(string obj)
        {
        }
    }


    public class DongTaiCiTiaoItemData : DropItemData
    {
        public List<RougeSkill.WordEntryData> m_szWordEntryData = new List<RougeSkill.WordEntryData>();

        public override JalveDex.DropItemData.Type nType
        {
            get => DropItemData.Type.CiTiao;
        }

        /// <summary>
        /// The word entry's own quality is used only when four things hold: the first entry has a
        /// config, that config is Common, the list holds exactly one entry, and the quality is
        /// above zero. Otherwise the item-config quality is returned. Only a missing config or a
        /// non-positive quality logs an error. For example, one Common entry with quality 4 yields
        /// 4, but two such entries yield base.m_nQa.
        /// </summary>
        public override int m_nQa
        {
            get
            {
                var entryData = GetFirstWordEntryData();
                var entry = entryData != null ? entryData.m_pWordEntryCfg : null;
                if (entry == null)
                {
                    Debug.LogError(
                        $"词条掉落品质获取失败，词条数据为空或配置不存在。dropId={m_nDropId}, itemId={m_nItemId}");
                    return base.m_nQa;
                }

                if (entry.m_nType != WordAwardType.Common)
                {
                    return base.m_nQa;
                }

                if (m_szWordEntryData == null || m_szWordEntryData.Count != 1)
                {
                    return base.m_nQa;
                }

                if (entry.m_nQuality <= 0)
                {
                    Debug.LogError(
                        $"通用词条品质配置无效，请策划检查 WordEntry。wordEntryId={entry.m_nWordEntryId}, quality={entry.m_nQuality}, itemId={m_nItemId}");
                    return base.m_nQa;
                }

                return entry.m_nQuality;
            }
        }

        /// <summary>
        /// Returns null for a null or empty list, so callers can chain with ?. instead of checking
        /// the count.
        /// </summary>
        public RougeSkill.WordEntryData GetFirstWordEntryData()
        {
            if (m_szWordEntryData == null || m_szWordEntryData.Count == 0)
            {
                return null;
            }

            return m_szWordEntryData[0];
        }

        /// <summary>
        /// Tests the same conditions as m_nQa without logging, so the two must change together.
        /// </summary>
        public bool HasWordEntryQuality()
        {
            var entry = GetFirstWordEntryData()?.m_pWordEntryCfg;
            return entry != null && m_szWordEntryData != null && m_szWordEntryData.Count == 1 &&
                   entry.m_nType == WordAwardType.Common && entry.m_nQuality > 0;
        }


        /// <summary>
        /// Writes one record per non-null entry, joined by semicolons, such as
        /// 101|2|0|1|1|0|3|50|1|4:7:2/5:8:1. A null or empty list saves as an empty string, which
        /// LoadDetail reads back as no entries.
        /// </summary>
        public override string SaveDetail()
        {
            if (m_szWordEntryData == null || m_szWordEntryData.Count == 0)
            {
                return "";
            }

            var save = new List<string>();
            for (int i = 0; i < m_szWordEntryData.Count; i++)
            {
                var entryData = m_szWordEntryData[i];
                if (entryData == null)
                {
                    continue;
                }

                save.Add(SerializeWordEntryData(entryData));
            }

            return string.Join(";", save);
        }

        /// <summary>
        /// The list is cleared or recreated first, so loading replaces earlier contents instead of
        /// appending.
        /// </summary>
        public override void LoadDetail(string obj)
        {
            if (m_szWordEntryData == null)
                m_szWordEntryData = new List<RougeSkill.WordEntryData>();
            else
                m_szWordEntryData.Clear();

            if (string.IsNullOrEmpty(obj))
            {
                return;
            }

            // A record from SerializeWordEntryData always contains pipes, so a string without any
            // is read as the older format holding only word entry ids.
            if (!obj.Contains("|"))
            {
                LoadLegacyWordEntryIds(obj);
                return;
            }

            // Records that fail to parse come back null and are dropped, so the loaded list can be
            // shorter than the saved one.
            var datas = obj.Split(';');
            for (int i = 0; i < datas.Length; i++)
            {
                var entryData = DeserializeWordEntryData(datas[i]);
                if (entryData != null)
                {
                    m_szWordEntryData.Add(entryData);
                }
            }
        }

        /// <summary>
        /// Ids that are zero or below, or that have no config, are skipped. The rest keep only
        /// constructor defaults, because this format stored no runtime state.
        /// </summary>
        private void LoadLegacyWordEntryIds(string obj)
        {
            var ids = Fun.StringToArray(obj);
            if (ids == null)
            {
                return;
            }

            for (int i = 0; i < ids.Length; i++)
            {
                if (ids[i] <= 0)
                {
                    continue;
                }

                RougeSkill.WordEntryData entryData = new RougeSkill.WordEntryData(ids[i], null);
                if (entryData.m_pWordEntryCfg == null)
                {
                    Debug.LogError($"Word drop load failed: config not found. wordEntryId={ids[i]}");
                    continue;
                }

                m_szWordEntryData.Add(entryData);
            }
        }

        /// <summary>
        /// Field order must match the indices read in DeserializeWordEntryData, with the runtime
        /// items last. Those items are written as three colon-separated ints joined by slashes.
        /// Items that are null or hold fewer than three values are left out.
        /// </summary>
        private string SerializeWordEntryData(RougeSkill.WordEntryData data)
        {
            var comEffDatas = new List<string>();
            if (data.m_szDiscardRuntimeComEffData != null)
            {
                for (int i = 0; i < data.m_szDiscardRuntimeComEffData.Count; i++)
                {
                    int[] comEffData = data.m_szDiscardRuntimeComEffData[i];
                    if (comEffData == null || comEffData.Length < 3)
                    {
                        continue;
                    }

                    comEffDatas.Add(string.Format("{0}:{1}:{2}", comEffData[0], comEffData[1], comEffData[2]));
                }
            }

            var runtime = string.Join("/", comEffDatas);
            return string.Join("|", new string[]
            {
                data.m_nWordEntryId.ToString(),
                data.m_nEffectiveNum.ToString(),
                data.m_bIsConsumed ? "1" : "0",
                data.m_nBaseRepeatCount.ToString(),
                data.m_nCurRepeatCount.ToString(),
                data.m_nReservedNum.ToString(),
                data.m_nliupaiId.ToString(),
                data.m_nScoreValue.ToString(),
                data.m_bFromDiscardDrop ? "1" : "0",
                runtime
            });
        }

        private RougeSkill.WordEntryData DeserializeWordEntryData(string obj)
        {
            if (string.IsNullOrEmpty(obj))
            {
                return null;
            }

            // Only the id is required; the record is rejected if the id is not a positive integer
            // or has no config.
            var fields = obj.Split('|');
            if (fields.Length < 1 || !int.TryParse(fields[0], out int wordEntryId) || wordEntryId <= 0)
            {
                Debug.LogError($"Word drop load failed: invalid wordEntryId. data={obj}");
                return null;
            }

            var entryData = new RougeSkill.WordEntryData(wordEntryId, null);
            if (entryData.m_pWordEntryCfg == null)
            {
                Debug.LogError($"Word drop load failed: config not found. wordEntryId={wordEntryId}");
                return null;
            }

            // A missing or unparsable field falls back either to zero or false, or to the value
            // the constructor already set. This lets records with fewer fields still load.
            entryData.m_nEffectiveNum = TryReadInt(fields, 1, 0);
            entryData.m_bIsConsumed = TryReadInt(fields, 2, 0) == 1;
            entryData.m_nBaseRepeatCount = TryReadInt(fields, 3, entryData.m_nBaseRepeatCount);
            entryData.m_nCurRepeatCount = TryReadInt(fields, 4, entryData.m_nCurRepeatCount);
            entryData.m_nReservedNum = TryReadInt(fields, 5, 0);
            entryData.m_nliupaiId = TryReadInt(fields, 6, entryData.m_nliupaiId);
            entryData.m_nScoreValue = TryReadInt(fields, 7, entryData.m_nScoreValue);
            entryData.m_bFromDiscardDrop = TryReadInt(fields, 8, 0) == 1;

            // The tenth field holds the runtime items. When it is absent, the empty string still
            // clears them.
            LoadRuntimeComEffData(entryData, fields.Length > 9 ? fields[9] : "");
            return entryData;
        }

        private int TryReadInt(string[] fields, int index, int defaultValue)
        {
            if (fields == null || index >= fields.Length)
            {
                return defaultValue;
            }

            return int.TryParse(fields[index], out int value) ? value : defaultValue;
        }

        private void LoadRuntimeComEffData(RougeSkill.WordEntryData data, string runtime)
        {
            // Clearing first makes the parsed items replace any already present. A malformed item
            // is logged and skipped without affecting the others.
            data.ClearDiscardRuntimeComEffData();
            if (string.IsNullOrEmpty(runtime))
            {
                return;
            }

            var comEffFields = runtime.Split('/');
            for (int i = 0; i < comEffFields.Length; i++)
            {
                var values = comEffFields[i].Split(':');
                int effEnum;
                int effCombKey;
                int stagesNum;
                if (values.Length < 3 ||
                    !int.TryParse(values[0], out effEnum) ||
                    !int.TryParse(values[1], out effCombKey) ||
                    !int.TryParse(values[2], out stagesNum))
                {
                    Debug.LogError(
                        $"Word drop load failed: invalid runtime data. wordEntryId={data.m_nWordEntryId}, data={comEffFields[i]}");
                    continue;
                }

                data.AddDiscardRuntimeComEffData(effEnum, effCombKey, stagesNum);
            }
        }
    }

    public class DropWeaponItemData : DropItemData
    {
        /// <summary>
        /// JsonUtility maps JSON keys to these field names, so renaming a field leaves it unfilled
        /// when older saved strings are loaded.
        /// </summary>
        private class WeaponItemSaveData
        {
            public int weaponId; //武器表ID
            public int bindItemId; //绑定的物品ID
            public int enHanLevel; //镶嵌等级
            public List<int> rougeIds; //内铸Rougeids
        }

        public WeaponItemData pWeaponData;

        public override JalveDex.DropItemData.Type nType
        {
            get => DropItemData.Type.Bullet;
        }

        public override int m_nQa
        {
            get
            {
                if (pWeaponData != null)
                    return pWeaponData.m_nQua;
                return base.m_nQa;
            }
        }


        /// <summary>
        /// Requires pWeaponData to be set. Only the keys of InternalRougeIds are saved. The shared
        /// PublicList buffer is cleared, filled and serialized within this one call.
        /// </summary>
        public override string SaveDetail()
        {
            var pSkillStoreSave = new WeaponItemSaveData();
            pSkillStoreSave.weaponId = pWeaponData.weaponXml.Id;
            pSkillStoreSave.bindItemId = pWeaponData.m_nBindItemID;
            pSkillStoreSave.enHanLevel = pWeaponData.enHanCementLevel;

            PublicList<int>.Clear();
            foreach (KeyValuePair<int, int> vi in pWeaponData.InternalRougeIds)
            {
                PublicList<int>.Add(vi.Key);
            }

            pSkillStoreSave.rougeIds = PublicList<int>.GetList();

            return JsonUtility.ToJson(pSkillStoreSave);
        }

        /// <summary>
        /// Builds a new weapon through WeaponMgr.CreateWeaponData from the saved fields instead of
        /// restoring the old object.
        /// </summary>
        public override void LoadDetail(string obj)
        {
            var pSkillStoreSave = JsonUtility.FromJson<WeaponItemSaveData>(obj);
            pWeaponData = WeaponMgr.CreateWeaponData(pSkillStoreSave.weaponId, pSkillStoreSave.enHanLevel,
                pSkillStoreSave.rougeIds, pSkillStoreSave.bindItemId);
        }
    }


    public class DropEquipItemData : DropItemData
    {
        public List<int> m_szEquip = null;

        public override JalveDex.DropItemData.Type nType
        {
            get => DropItemData.Type.Equip;
        }

        /// <summary>
        /// Whenever the list exists, its element at index 3 is taken as the quality; a null list
        /// falls back to the item config.
        /// </summary>
        public override int m_nQa
        {
            get
            {
                if (m_szEquip != null)
                    return m_szEquip[3];
                return base.m_nQa;
            }
        }


        /// <summary>
        /// Saves comma-joined integers, or an empty string for null, which LoadDetail turns back
        /// into null.
        /// </summary>
        public override string SaveDetail()
        {
            if (m_szEquip == null)
                return "";
            return string.Join(",", m_szEquip);
        }

        public override void LoadDetail(string obj)
        {
            if (obj != "")
            {
                var tempData = Fun.StringToArray(obj);
                m_szEquip = new List<int>(tempData);
            }
            else
            {
                m_szEquip = null;
            }
        }
    }
}
