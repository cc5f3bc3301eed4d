/*
 * Holds one NPC's data on top of EntityData: born id, config id, the config row looked up from
 * DRCPNNpcInfo, the creation data and the live Npc. The constructor gives each new instance a
 * unique id, then SetNpcDataInfo fills the rest and walks the config's service ids. Equality and
 * hashing use only the entity id, type id, born id and config id, so two instances with different
 * nNpcUniqueId values can still be equal.
 */
using System;
using System.Collections.Generic;
using GHGameKit;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// NPC的基础数据类。
    /// 请规范使用，尽量避免在该类中添加非数据函数
    /// </summary>
    [Serializable]
    public class NpcData : EntityData, IEquatable<NpcData>
    {
        public int m_nNpcBornId = 0;
        //表格配置数据
        public int m_nNpcInfoId = 0;
        
        public NpcCreateData m_pNpcCreateData { get; set; }
        public Npc m_pNpcEntityObj = null;
        public DRCPNNpcInfo m_pCfgData  = null;
        public bool m_bDestroy = false;
        public bool IsSvring = false;
        
        public List<RougeSkill.WordEntryData> saveWordEntryData;
        public int saveWordEntryRefreshTimes;
        public int drawWordEntryId;

        public int nNpcUniqueId;
        
        public NpcData(int entityId, int typeId) : base(entityId, typeId)
        {
            // Drawn once per constructed instance, and left out of equality and hashing.
            nNpcUniqueId = (int)UID.NextId();
        }

        public void SetNpcDataInfo(int nNpcBornId, int nCfgID, NpcCreateData cdata)
        {
            m_nNpcBornId = nNpcBornId;
            m_nNpcInfoId = nCfgID;
            DRCPNNpcInfo.m_szDict.TryGetValue(nCfgID, out m_pCfgData);
            m_pNpcCreateData = cdata;

            // Born id, config id and create data are stored before this check, so a missing config
            // row still leaves them set, with m_pCfgData null.
            if (m_pCfgData == null)
            {
                Debug.LogError($"策划注意，NPC配置缺失。NpcBornID={nNpcBornId}, NpcInfoID={nCfgID}");
                return;
            }

            if (m_pCfgData.m_szNpcSvr != null)
            {
                foreach (var nSvrID in m_pCfgData.m_szNpcSvr) 
                {
                    var elem = nSvrID;
                    // Service ids with no DRCPNNpcService row are skipped, and the rest pass their
                    // red and new type arrays on.
                    if (DRCPNNpcService.m_szDict.TryGetValue(elem, out var cfg) == false)
                        continue; 
                    AddRedTypes(cfg.m_szRedType);
                    AddNewTypes(cfg.m_szNewType);
                }
            }
        }

        void AddRedTypes(int[] szRed)
        {
            if (szRed == null)
                return; 
            var len = szRed.Length;
            for (var i = 0; i < len; ++i)
            {
                var elem = szRed[i];
            }
        }

        void AddNewTypes(int[] szRed)
        {
            if (szRed == null)
                return;
            foreach (var elem in szRed)
            {
            }
        }

        public void SetEntity(Npc npc)
        {
            m_pNpcEntityObj = npc;
        }

        /// <summary>
        /// Equality compares the entity and type ids plus born id and config id, not the position or
        /// rotation, so an NPC that moves stays the same dictionary key; nNpcUniqueId, create data
        /// and the live Npc are not compared.
        /// </summary>
        public bool Equals(NpcData other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return Id == other.Id && TypeId == other.TypeId && m_nNpcBornId == other.m_nNpcBornId && m_nNpcInfoId == other.m_nNpcInfoId;
        }

        public override bool Equals(object obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact-type check stops a subclass instance from equaling a plain NpcData with
            // the same ids, so equality stays symmetric.
            return obj.GetType() == this.GetType() && Equals((NpcData)obj);
        }

        public override int GetHashCode()
        {
            // Uses the same four fields as Equals, so equal instances get the same hash.
            return HashCode.Combine(Id, TypeId, m_nNpcBornId, m_nNpcInfoId);
        }
    }
}
