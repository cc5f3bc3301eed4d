using System.Collections.Generic;
using Battle.Grpc;

namespace JalveDex
{
    /// <summary>
    /// What the player's collection unlocks in the run: a word or item listed in the Collections table is
    /// only offered once collected; weapon skins come from the collected skins.
    /// </summary>
    public class CollectionMgr
    {
        readonly Partner m_pPartner;
        readonly HashSet<int> m_szCollected = new HashSet<int>();

        /// <summary>collected: the player's collection as the battle manager sent it (id to entry).</summary>
        public CollectionMgr(Partner partner, Dictionary<int, SSCollectionsInfo> collected)
        {
            m_pPartner = partner;
            if (collected != null)
                m_szCollected.UnionWith(collected.Keys);
        }

        /// <summary>True unless the id needs collecting and is not collected (bLog: report a lock).</summary>
        public bool IsUnlocked(int id, bool bLog = true)
        {
            if (!DRCPNCollections.m_szDict.TryGetValue(id, out var cfg))
                return true;
            bool unlocked = m_szCollected.Contains(cfg.Id);
            if (!unlocked && bLog)
                RougeMgr.OnDebug($"Collection locked: id={id}");
            return unlocked;
        }

        public bool IsWeaponHaveSkin(int weaponId, out int skinId)
        {
            foreach (var cfg in DRCPNCollections.m_szDict.Values)
            {
                if (cfg.m_nSkinWeaponId == weaponId && m_szCollected.Contains(cfg.Id))
                {
                    skinId = cfg.m_nSkinId;
                    return true;
                }
            }
            skinId = 0;
            return false;
        }
    }
}
