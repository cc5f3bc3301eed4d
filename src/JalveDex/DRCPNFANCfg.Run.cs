using System.Collections.Generic;
using System.Linq;

namespace JalveDex
{
    /// <summary>
    /// The run's use of a node: picking its room's scene, and the element groups the level gave it
    /// (EleGroups: group -> times, what a save keeps). m_szEleGroups holds each group's weight for
    /// the node: above 0 it can be drawn, below 0 it is guaranteed, 0 never; its size is how many of
    /// the group it can hold.
    /// </summary>
    public partial class DRCPNFANCfg
    {
        public int m_nLTypeIndex = 0;	// the node's type on the level map

        /// <summary>
        /// A random scene for the node: one of the mode's scenes whose room type has a wave set in
        /// the node, of the asked map type (nMapType above 0 the same, below 0 a different one), not
        /// in use while the mode checks cooldowns; a scene linked to the current one is preferred.
        /// </summary>
        public DRCPNScene GetFARule(FAUnitMode pMode, bool bCheckUnlock, int nMapId, int[] szLinkScn, int nMapType = 0)
        {
            var szCan = new List<DRCPNScene>();
            foreach (var pScn in DRCPNScene.m_szDict.Values)
            {
                if (GetFAMWaves(pScn.m_nRType) == null) continue;
                if (pMode != null && pScn.m_nGameMode != (int)pMode.GameMode) continue;
                if (nMapType > 0 && pScn.MapTypeId != nMapType) continue;
                if (nMapType < 0 && pScn.MapTypeId == -nMapType) continue;
                if (pMode != null && pMode.IsScnUsed(pScn.Id)) continue;
                szCan.Add(pScn);
            }
            if (szCan.Count == 0) return null;
            var szLinked = szLinkScn == null ? new List<DRCPNScene>() : szCan.FindAll(scn => szLinkScn.Contains(scn.Id));
            var szPick = szLinked.Count > 0 ? szLinked : szCan;
            return szPick[UnityEngine.Random.Range(0, szPick.Count)];
        }

        public void ClearEleInfo()
        {
            EleGroups.Clear();
        }

        public void AddEleGroup(int nGroupId)
        {
            EleGroups[nGroupId] = EleGroups.GetValueOrDefault(nGroupId) + 1;
        }

        public int GetEleWeigh(int nGroupId)
        {
            foreach (var group in m_szEleGroups) if (group[0] == nGroupId) return group[1];
            return 0;
        }

        public bool CanGetEGroup(int nGroupId)
        {
            int nMax = System.Math.Max(1, System.Math.Abs(GetEleWeigh(nGroupId)));
            return EleGroups.GetValueOrDefault(nGroupId) < nMax;
        }

        /// <summary>
        /// The elements of the groups given to the node: for each time a group was given, a random
        /// element of the group's type; keyed by group.
        /// </summary>
        public Dictionary<int, List<EleGroupInfo>> GetEleItems(int nLvl, int nChapter)
        {
            var szResult = new Dictionary<int, List<EleGroupInfo>>();
            foreach (var pair in EleGroups)
            {
                var pGroup = DRCPNFACEGInfo.GetConfig(pair.Key);
                if (pGroup == null) continue;
                var szEle = DRCPNFAEleInfo.m_szDict.Values.Where(ele => ele.m_nEType == pGroup.m_nEType).ToList();
                if (szEle.Count == 0) continue;
                var szList = new List<EleGroupInfo>();
                for (int i = 0; i < pair.Value; i++) szList.Add(new EleGroupInfo(szEle[UnityEngine.Random.Range(0, szEle.Count)], pair.Key));
                szResult[pair.Key] = szList;
            }
            return szResult;
        }

        /// <summary>
        /// The groups of a saved run: [group id, count, group id, count, ...].
        /// </summary>
        public void InitEleInfoFromFlatList(List<int> szFlat)
        {
            EleGroups.Clear();
            if (szFlat == null) return;
            for (int i = 0; i + 1 < szFlat.Count; i += 2) EleGroups[szFlat[i]] = szFlat[i + 1];
        }

    }
}
