/*
 * Places encounter element groups on the level's map nodes and spawns the current room's elements.
 * InitEleInfo spreads groups over all nodes; InitChpaterEleInfo clears every node, fills each
 * chapter's rooms, hands event-type groups to DistributeEvtToRooms, sets m_bChapterEleInfoReady
 * and splits the current node's event count across waves. TryApplyExtraMChestFromRougeEffect needs
 * that flag and records extra chests per word entry and chapter in m_szExtraMChestApplied, which
 * the chapter pass clears. CreateCurNoteEle resets runtime state through ClearElementInfo, then
 * builds elements at once or behind timers; finished NPC elements feed the counters GetFEleAmount
 * reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GHGameKit;
using YooAsset;
using System.Net.Sockets;
using System.Linq;
using Mirror;

namespace JalveDex
{
    public partial class FAUnitMode : GameBase
    {
        /// <summary>
        /// Only item type 860 is handled; any other value returns silently. For that type the
        /// owner's award UI opens with the current node's drop group id. A null owner, a null
        /// manager, a null current node or a drop group id of zero or less is logged and ends the
        /// call. nCTType only appears in the log messages.
        /// </summary>
        public override void OPenCTReward(Partner owner, int nItemType, int nCTType)
        {
            if (nItemType != 860)
                return;

            if (owner == null || owner.m_rougeSkillMgr == null)
            {
                Fun.LNErr(string.Format("OPenCTReward failed, owner or rouge mgr is null. itemType={0}, ctType={1}", nItemType, nCTType));
                return;
            }

            if (CurFNode == null || CurFNode.m_nDropCTGId <= 0)
            {
                Fun.LNErr(string.Format(
                    "OPenCTReward failed, room drop ct group is invalid. itemType={0}, ctType={1}, curNode={2}, dropCTGId={3}",
                    nItemType, nCTType, CurFNode?.Id, CurFNode?.m_nDropCTGId));
                return;
            }

            owner.m_rougeSkillMgr.OpenAwardUI(CurFNode.m_nDropCTGId, null, null);
        }

        private void GetStartCTGroup()
        {
            Partner pPCode = m_gamePlay.GetPartner();
            // The relive branch always returns, so while m_bReliveState is set the start group is
            // never extracted, even when the node's alive group id is zero or less and nothing is
            // extracted at all.
            if (m_bReliveState)
            {
                if (CurFNode.m_nAliveCTGId > 0)
                {
                    pPCode.m_extractCiTiaoMg.ContinuousExtractCiTia(CurFNode.m_nAliveCTGId);
                    Fun.YJLog(string.Format("Play guild {0}", CurFNode.m_nAliveGulidId));
                }
                return;
            }

            if (CurFNode.m_nSCTGID <= 0)
                return;
            if (!m_bShowStartCT)
                return;

            // The start group id is stored in m_nWaitStartCTGId before extraction, and
            // SetChange(true) is issued only on this path, never on the relive path above.
            m_nWaitStartCTGId = CurFNode.m_nSCTGID;
            pPCode.m_extractCiTiaoMg.SetChange(true);
            Fun.YJLog($"Select CiTiao Group {m_nWaitStartCTGId}");
            pPCode.m_extractCiTiaoMg.ContinuousExtractCiTia(m_nWaitStartCTGId);
        }

        public override int CurChapter
        {
            get
            {
                // The chapter is derived from the current depth m_nFADepth through the level
                // config, not from the current node.
                return CurLvlCfg.GetDepthChapter(m_nFADepth);
            }
        }

        /// <summary>
        /// 获得元素组的完成数量
        /// </summary>
        /// <param name="nGId"></param>
        /// <returns></returns>
        public int GetFEleAmount(int nGId)
        {
            // A group id never passed to AddFEleAmount counts as zero, so callers need no setup
            // before reading.
            if (!FinishedGroupEles.ContainsKey(nGId))
                return 0;

            return FinishedGroupEles[nGId];
        }
        /// <summary>
        /// 增加完成数量
        /// </summary>
        /// <param name="nGId"></param>
        /// <param name="nAmount"></param>
        public virtual void AddFEleAmount(int nGId, bool bSave, int nCfgId, int nAmount = 1)
        {
            // Two tallies grow by the same amount: FinishedGroupEles keyed by group id, and
            // m_szFinishedEleInfo keyed by element config id. Calling twice for group 5 with the
            // default amount gives 2. bSave is not read in this body. ClearElementInfo resets only
            // the group tally, so the per-config tally outlives room changes.
            if (FinishedGroupEles.ContainsKey(nGId))
                FinishedGroupEles[nGId] += nAmount;
            else
                FinishedGroupEles.Add(nGId, nAmount);

            if (m_szFinishedEleInfo.ContainsKey(nCfgId))
                m_szFinishedEleInfo[nCfgId] += nAmount;
            else
                m_szFinishedEleInfo.Add(nCfgId, nAmount);

            Fun.YJLog(string.Format("Add Finished Ele group {0} amount {1}." +
                "Now amount {2}", nGId, nAmount, FinishedGroupEles[nGId]));
        }

        public void FinishNpcEle(NpcData pNpc)
        {
            // Only NPCs registered in m_szEleNpc by CreateEleItem count; any other NPC, or null,
            // is ignored.
            if (pNpc != null && m_szEleNpc.ContainsKey(pNpc))
            {
                // m_szFinishedNpc is keyed by NPC Id, so finishing the same NPC again returns
                // before counting, and each NPC adds at most one to its group.
                if (m_szFinishedNpc.Contains(pNpc.Id))
                    return;

                AddFEleAmount(m_szEleNpc[pNpc].GroupId, m_szEleNpc[pNpc].EleCfg.SaveProcess(), m_szEleNpc[pNpc].EleCfg.Id);
                m_szFinishedNpc.Add(pNpc.Id);
            }
        }

        /// <summary>
        /// 遭遇信息（随机分配到结点）
        /// </summary>
        protected virtual void InitEleInfo()
        {
            if (CurLvlCfg == null)
                return;

            // The result maps an element type key to how many elements of that type to place, as
            // the log below shows.
            var szGrStaCount = CurLvlCfg.GetEleGroupInfo(FARCheckUnlock);

            if (szGrStaCount.Count <= 0)
            {
                Fun.YJLog(string.Format("关卡{0} 随机到的元素类型数量为 {1}", CurLvlCfg.m_nLvl, szGrStaCount.Count));
                return;
            }

            List<DRCPNFANCfg> szRoomCfg = new List<DRCPNFANCfg>();
            // Every node is cleared and becomes a candidate before any type is placed, so a rerun
            // starts from empty nodes.
            foreach (var pDData in m_szNodeInfo)
            {
                pDData.Value.ClearEleInfo();
                szRoomCfg.Add(pDData.Value);
            }

            foreach (var pDData in szGrStaCount)
            {
                Fun.YJLog(string.Format("Patch {0} elements for type {1} to {2} Nodes", pDData.Value, pDData.Key, szRoomCfg.Count));
                var szCanRooms = CurLvlCfg.CanLocalNode(szRoomCfg, pDData.Key);
                if (szCanRooms.Count <= 0)
                {
                    Fun.YJErr(string.Format("关卡{0} 没有可以类型为{1}元素的节点", CurLvlCfg.m_nLvl, pDData.Key));
                    continue;
                }
                int nAmount = pDData.Value;

                // Picks run on a copy of the candidate rooms. While bCanReuse holds, a room that
                // can take no more of this type leaves the list. Once the list empties with
                // elements left, bCanReuse turns off and the list refills with all candidates;
                // from then on rooms are never removed, so rooms may receive more than
                // CanGetEGroup allows. Example: 5 elements, 2 rooms each taking 2: four picks fill
                // both, the list empties, and the fifth goes to either room.
                var szLeftRs = new List<DRCPNFANCfg>(szCanRooms);
                bool bCanReuse = true;
                while (nAmount > 0)
                {
                    // Random.Range with int bounds excludes the upper bound, so the draw is
                    // 0..Count*10000 and the modulo folds it to an index 0..Count-1; with 3 rooms,
                    // 0..30000 becomes 0..2.
                    var nIndex = UnityEngine.Random.Range(0, szLeftRs.Count * 10000 + 1) % szLeftRs.Count;
                    szLeftRs[nIndex].AddEleGroup(pDData.Key);
                    if (bCanReuse && szLeftRs[nIndex].CanGetEGroup(pDData.Key) == false)
                        szLeftRs.RemoveAt(nIndex);

                    nAmount--;
                    if (nAmount > 0 && szLeftRs.Count <= 0)
                    {
                        Fun.YJLog(string.Format("关卡{0} 类型为{1}元素的节点,超过所有节点上限", CurLvlCfg.m_nLvl, pDData.Key));
                        bCanReuse = false;
                        szLeftRs = new List<DRCPNFANCfg>(szCanRooms);
                    }
                }
            }        
        }
        /// <summary>
        /// 遭遇信息（随机分配到Chapter）
        /// </summary>
        protected virtual void InitChpaterEleInfo()
        {
            if (CurLvlCfg == null)
                return;

            // 🔑 清除章级元素标记，避免重新进入关卡时看到上次的状态
            m_bChapterEleInfoReady = false;
            // The ready flag and the extra-chest record are reset before nodes are cleared, so
            // extra mysterious chests must be applied again after this pass.
            m_szExtraMChestApplied.Clear();

            foreach (var pDData in m_szNodeInfo)
                pDData.Value.ClearEleInfo();

            // The result maps each chapter config to its own type-to-amount map; chapters are
            // filled independently.
            var szGrStaCount = CurLvlCfg.GetChapterEleGroupInfo(FARCheckUnlock);
            foreach (var pCData in szGrStaCount)
            {
                var szGrStaCountData = pCData.Value;
                if (szGrStaCountData.Count <= 0)
                {
                    Fun.YJLog(string.Format("关卡{0} 第{1}章 随机到的元素类型数量为 {2}", CurLvlCfg.m_nLvl, pCData.Key.m_nChapterId, szGrStaCountData.Count));
                    // An empty type list for one chapter skips only that chapter; the later
                    // chapters are still filled.
                    continue;
                }

                List<DRCPNFANCfg> szRoomCfg = new List<DRCPNFANCfg>();
                // A chapter's rooms are those with depth from m_nStartDepth up to but excluding
                // the chapter end depth; start 1 and end 6 gives depths 1 to 5.
                // GetBossChapterRanges, in contrast, builds ranges with inclusive ends.
                var nEndDepth = CurLvlCfg.GetChapterEndDepth(pCData.Key.m_nChapterId);
                // 1. 先收集当前章节的所有房间
                foreach (var pDData in m_szNodeInfo)
                {
                    if (pDData.Value.m_nDepth >= pCData.Key.m_nStartDepth && pDData.Value.m_nDepth < nEndDepth)
                        szRoomCfg.Add(pDData.Value);
                }

                if (szRoomCfg.Count <= 0)          
                {
                    Fun.YJErr(string.Format("关卡{0} 第{1}章 没有元素的节点", CurLvlCfg.m_nLvl, pCData.Key.m_nChapterId));
                    continue;
                }

                // 2. 按类型采样分配（事件类型单独分配到房间）
                foreach (var pDData in szGrStaCountData)
                {
                    Fun.YJLog(string.Format("Patch {0} elements for type {1} to {2} Nodes", pDData.Value, pDData.Key, szRoomCfg.Count));
                    var pGCfg = DRCPNFACEGInfo.GetConfig(pDData.Key);
                    // Event-type groups never go through AddEleGroup. DistributeEvtToRooms writes
                    // m_nEvtCount and m_nEvtEGId on every room of the chapter, so a second event
                    // type in the same chapter overwrites the first.
                    if (pGCfg.m_nEType == DRCPNFAEleTypeInfo.EleTypeEvt)
                    {
                        DistributeEvtToRooms(pDData.Value, szRoomCfg, pDData.Key);
                        continue;
                    }
                    var nAmount = pDData.Value;

                    // 先把候选房间按该类型是否有权重拆成两组，weight=0的永远不入选
                    var szAllRoom = new List<DRCPNFANCfg>(szRoomCfg);
                    List<DRCPNFANCfg> szGuaranteeRoom = new List<DRCPNFANCfg>();
                    var nTotalWeigh = 0;
                    // The loop runs backwards so RemoveAt does not shift rooms still to be
                    // visited. Negative-weight rooms move to the guarantee pool, zero-weight rooms
                    // drop out, and positive weights are summed for the weighted draw.
                    for (int i = szAllRoom.Count - 1; i >= 0; i--)
                    {
                        var nWeigh = szAllRoom[i].GetEleWeigh(pDData.Key);
                        if (nWeigh < 0)
                        {
                            // weight<0 的房间永远保底
                            szGuaranteeRoom.Add(szAllRoom[i]);
                            szAllRoom.RemoveAt(i);
                        }
                        else if (nWeigh == 0)
                        {
                            // weight=0 的房间无论如何都不能被本规则采样
                            szAllRoom.RemoveAt(i);
                        }
                        else
                        {
                            nTotalWeigh += nWeigh;
                        }
                    }

                    // 该类型没有任何可被采样的房间时直接下一类型
                    if (szGuaranteeRoom.Count + szAllRoom.Count <= 0)
                        continue;

                    // Snapshots of both pools and the weight total allow a refill once every room
                    // has been used.
                    var szLeftAllRs = new List<DRCPNFANCfg>(szAllRoom);
                    var szLeftGuaranteeRs = new List<DRCPNFANCfg>(szGuaranteeRoom);
                    var nLeftTotalWeigh = nTotalWeigh;
                    // Every guarantee room gets one element, in random order, before any weighted
                    // pick. Weighted picks then draw without replacement. When the weighted pool
                    // empties with elements left, both pools and the total are restored, so
                    // guarantee rooms again come first. Example: 4 elements, guarantee room G,
                    // weighted A=1 and B=3: G, then A or B at odds 1:3, then the other, then after
                    // refill G again.
                    while (nAmount > 0)
                    {
                        if (szGuaranteeRoom.Count > 0)
                        {
                            // 保底段：随机挑一个weight<0的房间
                            var nIndex = UnityEngine.Random.Range(0, szGuaranteeRoom.Count * 10000 + 1) % szGuaranteeRoom.Count;
                            szGuaranteeRoom[nIndex].AddEleGroup(pDData.Key);
                            szGuaranteeRoom.RemoveAt(nIndex);
                            nAmount--;
                        }
                        else
                        {
                            // 全随机段：按weighted方式从全随机池中抽一个房间
                            int nRandValue = UnityEngine.Random.Range(0, nTotalWeigh);
                            int nWeightSum = 0;
                            int nChoosedIndex = 0;
                            for (int i = 0; i < szAllRoom.Count; i++)
                            {
                                int nWeigh = szAllRoom[i].GetEleWeigh(pDData.Key);
                                if (nRandValue < nWeightSum + nWeigh)
                                {
                                    nChoosedIndex = i;
                                    break;
                                }
                                nWeightSum += nWeigh;
                            }
                            if(szAllRoom.Count > 0)
                            {
                                szAllRoom[nChoosedIndex].AddEleGroup(pDData.Key);
                                // The chosen room's weight leaves the total, so the next draw
                                // covers only rooms still in the pool.
                                nTotalWeigh -= szAllRoom[nChoosedIndex].GetEleWeigh(pDData.Key);
                                szAllRoom.RemoveAt(nChoosedIndex);
                            }
                            nAmount--;
                            if (nAmount > 0 && szAllRoom.Count <= 0)
                            {
                                szAllRoom = new List<DRCPNFANCfg>(szLeftAllRs);
                                szGuaranteeRoom = new List<DRCPNFANCfg>(szLeftGuaranteeRs);
                                nTotalWeigh = nLeftTotalWeigh;
                            }
                        }
                    }
                }
            }

            // 🔑 章级元素分配完成，设置标记
            m_bChapterEleInfoReady = true;
            // 分配事件到波次（房间已分配m_nEvtCount，现在按权重分配给各波次）
            DistributeEvtToWaves();
        }
        /// <summary>
        /// 根据伪装传入效果给当前已随机出来的房间追加神秘宝箱。
        /// 这里必须挂在章级随机完成之后执行。
        /// </summary>
        public void TryApplyExtraMChestFromRougeEffect(bool includeCurrentRoom)
        {
            // Before the chapter pass completes, or without a level config or node map, the call
            // does nothing, so it must follow InitChpaterEleInfo.
            if (!m_bChapterEleInfoReady || CurLvlCfg == null || m_szNodeInfo == null)
                return;

            Partner partner = m_gamePlay?.GetPartner();
            // The map is keyed by word entry id and holds how many extra chests that entry grants
            // per chapter.
            Dictionary<int, int> szExtraCounts = partner?.m_wordEntryComEffMgr?.GetMChestChapterExtraCount();
            if (szExtraCounts == null || szExtraCounts.Count <= 0)
                return;

            // The group config is only checked for existence; the chests themselves are added by
            // group id.
            var cfg = DRCPNFACEGInfo.GetConfig(MysteriousChestEleGroupId);
            if (cfg == null)
            {
                Fun.YJErr(string.Format("WordEffect_3303 failed, missing FACEGInfo {0}", MysteriousChestEleGroupId));
                return;
            }

            foreach (var pWordEntryData in szExtraCounts)
            {
                // Entries with a non-positive id or count are skipped. Counts already applied are
                // subtracted later, so calling again adds only what is still missing.
                if (pWordEntryData.Key <= 0 || pWordEntryData.Value <= 0)
                    continue;

                ApplyExtraMChestForWord(pWordEntryData.Key, pWordEntryData.Value, includeCurrentRoom);
            }
        }
        /// <summary>
        /// 单条魔词条的额外宝箱追加。
        /// 这里按章处理，每一章只计数一次额外命中，满足策划
        /// “同一章重复经过，不额外获得次数”的要求。
        /// </summary>
        private void ApplyExtraMChestForWord(int wordEntryId, int countPerChapter, bool includeCurrentRoom)
        {
            // Only the chapter whose inclusive depth range holds the current depth is processed;
            // if CurFNode is null the depth comes from m_nFADepth.
            var szChapterRanges = GetBossChapterRanges();
            var nCurrentDepth = CurFNode != null ? CurFNode.m_nDepth : m_nFADepth;

            for (int i = 0; i < szChapterRanges.Count; i++)
            {
                var nChapterId = szChapterRanges[i][0];
                var nStartDepth = szChapterRanges[i][1];
                var nEndDepth = szChapterRanges[i][2];

                if (nCurrentDepth < nStartDepth || nCurrentDepth > nEndDepth)
                    continue;

                var nAlreadyAppliedCount = GetExtraMChestAppliedCount(wordEntryId, nChapterId);
                // Example: 2 chests per chapter with 1 already applied leaves 1 pick.
                var nRemainCount = countPerChapter - nAlreadyAppliedCount;
                if (nRemainCount <= 0)
                    continue;

                // When includeCurrentRoom is false, nodes at or above the current depth index,
                // that is the current and earlier depths, are excluded. When true, the whole
                // chapter range is open.
                var nMinDepth = 0;
                if (!includeCurrentRoom && nCurrentDepth >= nStartDepth && nCurrentDepth <= nEndDepth)
                    nMinDepth = nCurrentDepth;

                for (int j = 0; j < nRemainCount; j++)
                {
                    var pNode = PickExtraMChestNode(nStartDepth, nEndDepth, nMinDepth);
                    if (pNode == null)
                    {
                        Fun.YJLog(string.Format(
                            "WordEffect_3303 skipped, no valid room. wordEntryId={0}, chapter={1}, depth={2}-{3}",
                            wordEntryId, nChapterId, nStartDepth, nEndDepth));
                        // A failed pick stops this chapter. Only successful adds are recorded, so
                        // a later call can retry the missing count.
                        break;
                    }

                    pNode.AddEleGroup(MysteriousChestEleGroupId);
                    AddExtraMChestAppliedCount(wordEntryId, nChapterId);
                    Fun.YJLog(string.Format(
                        "WordEffect_3303 add mysterious chest. wordEntryId={0}, chapter={1}, nodeId={2}, depth={3}",
                        wordEntryId, nChapterId, pNode.Id, pNode.m_nDepth));
                }
            }
        }
        /// <summary>
        /// 获取当前关卡按 Boss 间隔切出来的章节区间：
        /// [章节ID, 起始深度, 结束深度]。
        /// </summary>
        private List<int[]> GetBossChapterRanges()
        {
            var szRanges = new List<int[]>();
            // Boss depths are copied and sorted, so the source order does not matter. Each boss
            // depth closes a chapter, inclusive, and chapter ids run from 1. Boss depths 10 and 5
            // give [1,1,5] and [2,6,10]. Depths after the last boss belong to no range.
            var szBossDepth = new List<int>(SzBossRoomDepth);
            szBossDepth.Sort();

            if (szBossDepth.Count <= 0)
            {
                // With no boss depths the whole level forms chapter 1, from depth 1 to at least 1.
                szRanges.Add(new int[] { 1, 1, Mathf.Max(1, m_nMaxDepth) });
                return szRanges;
            }

            int nCurStartDepth = 1;
            for (int i = 0; i < szBossDepth.Count; i++)
            {
                // Mathf.Max keeps each range non-empty for duplicate boss depths: 5 and 5 give
                // [1,1,5] and [2,6,6].
                var nEndDepth = Mathf.Max(nCurStartDepth, szBossDepth[i]);
                szRanges.Add(new int[] { i + 1, nCurStartDepth, nEndDepth });
                nCurStartDepth = nEndDepth + 1;
            }

            return szRanges;
        }
        /// <summary>
        /// 在指定深度范围内选一个可追加神秘宝箱的节点。
        /// 已带有神秘宝箱的节点跳过；权重小于0的节点优先随机，
        /// 否则按权重随机。
        /// </summary>
        private DRCPNFANCfg PickExtraMChestNode(int startDepth, int endDepth, int minDepth)
        {
            var szMissingNodes = new List<DRCPNFANCfg>();
            var szWeightNodes = new List<DRCPNFANCfg>();
            var nTotalWeight = 0;

            foreach (var pDepthPair in m_szNodeInfo)
            {
                var pNode = pDepthPair.Value;
                // Nodes must lie within startDepth to endDepth inclusive and be strictly deeper
                // than minDepth; minDepth 0 excludes none.
                if (pNode == null || pNode.m_nDepth < startDepth || pNode.m_nDepth > endDepth)
                    continue;

                if (pNode.m_nDepth <= minDepth)
                    continue;

                // 神秘宝箱名额应该“分散在更多节点上”，
                // 只要该节点已经带有神秘宝箱，就不再重复加给它。
                if (HasMysteriousChest(pNode))
                    continue;

                var nWeight = pNode.GetEleWeigh(MysteriousChestEleGroupId);
                // Negative-weight nodes form a priority pool chosen uniformly before any weighted
                // node. Zero-weight nodes, caught by the next check, are never chosen.
                if (nWeight < 0)
                {
                    szMissingNodes.Add(pNode);
                    continue;
                }

                if (nWeight <= 0)
                    continue;

                szWeightNodes.Add(pNode);
                nTotalWeight += nWeight;
            }

            if (szMissingNodes.Count > 0)
            {
                var nIndex = UnityEngine.Random.Range(0, szMissingNodes.Count * 10000 + 1) % szMissingNodes.Count;
                return szMissingNodes[nIndex];
            }

            if (nTotalWeight <= 0)
                return null;

            // The draw is 0..total-1 and each node's weight is subtracted until the draw falls
            // below one. With weights 2 and 5, draws 0 and 1 pick the first node and 2 to 6 the
            // second. Null is returned when no node qualifies.
            int nWeightRand = UnityEngine.Random.Range(0, nTotalWeight);
            for (int i = 0; i < szWeightNodes.Count; i++)
            {
                int nWeight = szWeightNodes[i].GetEleWeigh(MysteriousChestEleGroupId);
                if (nWeightRand < nWeight)
                    return szWeightNodes[i];
                nWeightRand -= nWeight;
            }

            return null;
        }
        /// <summary>
        /// 检查节点是否已经配置了神秘宝箱元素组。
        /// </summary>
        private bool HasMysteriousChest(DRCPNFANCfg node)
        {
            // A chest counts only when the node's EleGroups holds the chest group with an amount
            // above zero.
            return node != null && node.EleGroups.TryGetValue(MysteriousChestEleGroupId, out var amount) && amount > 0;
        }
        /// <summary>
        /// 读取某个魔词条实例在某章里已经被额外追加过几个神秘宝箱。
        /// </summary>
        private int GetExtraMChestAppliedCount(int wordEntryId, int chapterId)
        {
            // A missing word entry or chapter reads as zero applied chests.
            if (!m_szExtraMChestApplied.TryGetValue(wordEntryId, out var szChapterData))
                return 0;

            return szChapterData.TryGetValue(chapterId, out var appliedCount) ? appliedCount : 0;
        }
        /// <summary>
        /// 记录一次实际追加成功的神秘宝箱。
        /// </summary>
        private void AddExtraMChestAppliedCount(int wordEntryId, int chapterId)
        {
            // The inner chapter map is created on first use, and each call adds exactly one.
            if (!m_szExtraMChestApplied.TryGetValue(wordEntryId, out var szChapterData))
            {
                szChapterData = new Dictionary<int, int>();
                m_szExtraMChestApplied[wordEntryId] = szChapterData;
            }

            szChapterData[chapterId] = szChapterData.TryGetValue(chapterId, out var appliedCount) ? appliedCount + 1 : 1;
        }

        /// <summary>
        /// 事件类型专用分配：基于FACEGInfo.m_nTotalA作为总池，
        /// 先按FANDInfo.guaranteeY保底，剩余按competeCoeff竞争分配，
        /// 并受FANDInfo.maxEventPerRoom硬上限约束
        /// </summary>
        private void DistributeEvtToRooms(int nTotalX, List<DRCPNFANCfg> szRooms, int nEGId)
        {
            int roomCount = szRooms.Count;
            // With no rooms or a non-positive total nothing is written, and the rooms keep their
            // previous event counts.
            if (roomCount <= 0 || nTotalX <= 0)
                return;

            // 1. 查FANDInfo收集参与系数和硬上限
            int[] guaranteeArr = new int[roomCount];
            int[] szCompeteCoeff = new int[roomCount];
            int[] maxEvtArr = new int[roomCount];
            for (int i = 0; i < roomCount; i++)
            {
                var fandInfo = DRCPNFANDInfo.GetFADInfo(CurLvlCfg.m_nLvl, szRooms[i].m_nDepth);
                // One room without FAND config aborts the whole distribution before any room is
                // written.
                if (fandInfo == null)
                {
                    Fun.YJErr(string.Format("DistributeEvtToRooms: 房间{0} 未找到FANDInfo配置", szRooms[i].Id));
                    return;
                }
                guaranteeArr[i] = fandInfo.guaranteeY;
                szCompeteCoeff[i] = fandInfo.competeCoeff;
                maxEvtArr[i] = fandInfo.maxEventPerRoom;

                // A negative coefficient is only logged; such rooms, like zero ones, are left out
                // of the competition below.
                if (szCompeteCoeff[i] < 0)
                    Fun.YJErr(string.Format("房间{0} competeCoeff配置小于0，值为{1}", szRooms[i].Id, szCompeteCoeff[i]));
            }

            // 2. 计算保底总量
            int totalGuaranteed = 0;
            for (int i = 0; i < roomCount; i++)
                totalGuaranteed += guaranteeArr[i];

            // 3. 分配保底数量
            int[] floorArr = new int[roomCount];
            int[] assignedArr = new int[roomCount];
            int totalAssigned = 0;
            // 先放保底
            if (totalGuaranteed > nTotalX)
            {
                //所有房间强制期望值上限
                int avgEvt = nTotalX / roomCount;
                for (int i = 0; i < roomCount; i++)
                    floorArr[i] = avgEvt;
            }
            else
            {
                for (int i = 0; i < roomCount; i++)
                    floorArr[i] = guaranteeArr[i];
            }

            for (int i = 0; i < roomCount; i++)
            {
                assignedArr[i] = floorArr[i];
                totalAssigned += floorArr[i];
            }

            // 4. 计算剩余份额
            int remaining = nTotalX - totalAssigned;

            // 5. 按系数比例分配剩余份额（总和严格等于remaining）
            int[] competeExtra = new int[roomCount];
            if (remaining > 0)
            {
                List<int> competeIndices = new List<int>();
                for (int i = 0; i < roomCount; i++)
                {
                    if (szCompeteCoeff[i] > 0) competeIndices.Add(i);
                }

                if (competeIndices.Count > 0)
                {
                    int totalCoeff = 0;
                    for (int i = 0; i < competeIndices.Count; i++) totalCoeff += szCompeteCoeff[competeIndices[i]];

                    int distributed = 0;
                    for (int i = 0; i < competeIndices.Count; i++)
                    {
                        int idx = competeIndices[i];
                        // Each competing room takes its share of the remainder, rounded down. The
                        // leftover from rounding is below the number of competing rooms and goes
                        // one each to rooms sorted by coefficient, highest first, ties to the
                        // higher index. Example: remaining 2, coefficients 1,1,2: shares 0,0,1,
                        // leftover 1 to room 2, extras 0,0,2. With no positive coefficient the
                        // remainder stays unassigned.
                        competeExtra[idx] = remaining * szCompeteCoeff[idx] / totalCoeff;
                        distributed += competeExtra[idx];
                    }

                    competeIndices.Sort((a, b) =>
                    {
                        if (szCompeteCoeff[a] != szCompeteCoeff[b]) return szCompeteCoeff[b].CompareTo(szCompeteCoeff[a]);
                        return b.CompareTo(a);
                    });

                    int leftover = remaining - distributed;
                    for (int i = 0; i < leftover && i < competeIndices.Count; i++)
                        competeExtra[competeIndices[i]]++;
                }
            }

            // 6. 合并：保底 + 竞争额
            for (int i = 0; i < roomCount; i++)
            {
                assignedArr[i] = floorArr[i] + competeExtra[i];
            }

            // 7. 硬上限约束 + 溢出再分配
            bool hasOverflow = false;
            int overflowTotal = 0;
            for (int i = 0; i < roomCount; i++)
            {
                // A cap of zero or less means no limit. Rooms above a positive cap are cut to it
                // and the excess pooled.
                if (maxEvtArr[i] > 0 && assignedArr[i] > maxEvtArr[i])
                {
                    overflowTotal += assignedArr[i] - maxEvtArr[i];
                    assignedArr[i] = maxEvtArr[i];
                    hasOverflow = true;
                }
            }

            if (hasOverflow && overflowTotal > 0)
            {
                // 溢出部分按系数优先分给未达上限的房间
                List<int> nonCappedIndices = new List<int>();
                for (int i = 0; i < roomCount; i++)
                {
                    // Rooms below their cap, or without a cap, receive the overflow in the same
                    // order as the leftover, each filled as far as its cap allows. An uncapped
                    // room takes all remaining overflow. If every room is at its cap the overflow
                    // is dropped.
                    if (maxEvtArr[i] <= 0 || assignedArr[i] < maxEvtArr[i])
                        nonCappedIndices.Add(i);
                }

                nonCappedIndices.Sort((a, b) =>
                {
                    if (szCompeteCoeff[a] != szCompeteCoeff[b]) return szCompeteCoeff[b].CompareTo(szCompeteCoeff[a]);
                    return b.CompareTo(a);
                });

                for (int i = 0; i < nonCappedIndices.Count && overflowTotal > 0; i++)
                {
                    int idx = nonCappedIndices[i];
                    int room_max = maxEvtArr[idx] > 0 ? maxEvtArr[idx] : int.MaxValue;
                    int room_cap = room_max - assignedArr[idx];
                    if (room_cap <= 0) continue;

                    int add = Math.Min(room_cap, overflowTotal);
                    assignedArr[idx] += add;
                    overflowTotal -= add;
                }

            }

            // 8. 写入结果
            for (int i = 0; i < roomCount; i++)
            {
                // Every room of the list is written, including those assigned zero, so earlier
                // counts are replaced.
                szRooms[i].m_nEvtCount = assignedArr[i];
                szRooms[i].m_nEvtEGId = nEGId;
                Fun.YJLog(string.Format("DistributeEvtToRooms: 房间{0} depth{1} 分配事件数{2} EGId{3}",
                    szRooms[i].Id, szRooms[i].m_nDepth, assignedArr[i], nEGId));
            }
        }

        /// <summary>
        /// 按权重将当前房间的事件分配到具体波次
        /// 算法：
        /// 1. 根据TPId+depth查找DRCPNMGBAttAddCfg获取波次列表
        /// 2. 只保留eleWeight>0的波次作为候选
        /// 3. 使用"抽中后移除"机制确保同一房间内不重复
        /// 4. 将选中的mWaveIndex添加到CurFNode.m_szEvtWaveIndices
        /// </summary>
        private void DistributeEvtToWaves()
        {
            // Works only on the current node. m_nEvtCount is reset to zero when no wave config or
            // no positive-weight wave exists, but it is not lowered when fewer candidates than
            // events remain.
            if (CurFNode == null || CurMWaves == null)
                return;
            int nEvtCount = CurFNode.m_nEvtCount;
            if (nEvtCount <= 0)
                return;
            // 清空之前的分配结果
            CurFNode.m_szEvtWaveIndices.Clear();
            // 获取TPId和深度
            int tpId = CurGMCfg.TPId;
            int depth = CurFNode.m_nDepth;
            // 查找该关卡该深度下的所有波次配置
            List<DRCPNMGBAttAddCfg> szWaveCfgs = DRCPNMGBAttAddCfg.GetWaveCfgs(tpId, depth);
            if (szWaveCfgs.Count <= 0)
            {
                Fun.YJLog(string.Format("DistributeEvtToWaves: TPId{0} depth{1} 未配置波次属性加成数据",
                    tpId, depth));
                CurFNode.m_nEvtCount = 0;
                return;
            }
            // 构建候选波次列表（eleWeight>0）
            List<int> szCandidateIndices = new List<int>();
            for (int i = 0; i < szWaveCfgs.Count; i++)
            {
                if (szWaveCfgs[i].eleWeight > 0)
                    szCandidateIndices.Add(i);
            }
            if (szCandidateIndices.Count <= 0)
            {
                Fun.YJLog(string.Format("DistributeEvtToWaves: TPId{0} depth{1} 所有波次eleWeight均<=0，无候选波次",
                    tpId, depth));
                CurFNode.m_nEvtCount = 0;
                return;
            }
            // 如果需要分配的事件数大于候选波次数，只能分配候选波次数
            int assignCount = nEvtCount;
            // Each wave takes at most one event, so the count is capped at the number of
            // candidates.
            if (assignCount > szCandidateIndices.Count)
            {
                Fun.YJLog(string.Format("DistributeEvtToWaves: 房间{0} 需要{1}个事件但仅有{2}个候选波次，修正为{3}",
                    CurFNode.Id, nEvtCount, szCandidateIndices.Count, szCandidateIndices.Count));
                assignCount = szCandidateIndices.Count;
            }
            // 使用"抽中后移除"机制分配
            for (int attempt = 0; attempt < assignCount; attempt++)
            {
                // 计算当前可用候选的总权重
                int totalWeight = 0;
                for (int j = 0; j < szCandidateIndices.Count; j++)
                {
                    totalWeight += szWaveCfgs[szCandidateIndices[j]].eleWeight;
                }
                // 随机数：0 ~ 总权重
                int randomValue = UnityEngine.Random.Range(0, totalWeight);
                int weightSum = 0;
                int selectedCfgOffset = -1;
                for (int j = 0; j < szCandidateIndices.Count; j++)
                {
                    weightSum += szWaveCfgs[szCandidateIndices[j]].eleWeight;
                    if (randomValue < weightSum)
                    {
                        selectedCfgOffset = j;
                        break;
                    }
                }
                if (selectedCfgOffset < 0)
                    continue;
                // 获取mWaveIndex作为事件分配标记
                int mWaveIdx = szWaveCfgs[szCandidateIndices[selectedCfgOffset]].m_nMWaveIndex;
                CurFNode.m_szEvtWaveIndices.Add(mWaveIdx);
                // 移除已选中的候选（抽中后移除）
                szCandidateIndices.RemoveAt(selectedCfgOffset);
            }
            // 按波次顺序排序
            CurFNode.m_szEvtWaveIndices.Sort();
            Fun.YJLog(string.Format("DistributeEvtToWaves: 房间{0} depth{1} 分配{2}个事件到波次 {3}",
                CurFNode.Id, depth, assignCount, string.Join(",", CurFNode.m_szEvtWaveIndices)));
        }
        /// <summary>
        /// 清理元素信息
        /// </summary>
        protected void ClearElementInfo()
        {
            //元素
            FinishedGroupEles.Clear();//清除已完成
            // Pending delayed creations are cancelled before their maps are cleared, so their
            // callbacks do not index into the emptied m_szWaitEles. The per-config tallies
            // m_szFinishedEleInfo and m_szGenEleInfo are left as they are.
            foreach (var pTData in m_szCEleTimer)
            {
                var nTimerId = pTData.Value;
                m_gamePlay.m_timer.Cancel(nTimerId);
            }
            m_szCEleTimer.Clear();
            m_szWEleSTimer.Clear();
            m_szWaitEles.Clear();
            m_szEleNpc.Clear();
            m_szFinishedNpc.Clear();
            m_szNpcCustomData.Clear();

            if(m_evtEleMgr != null)
            {
                m_evtEleMgr.ClearEleInfo();
            }
            if(m_rpfightEleMgr != null)
            {
                m_rpfightEleMgr.ClearEleInfo();
            }
            ClearChapterEliteRuntime(false);
        }
        /// <summary>
        /// 创建当前房间的遭遇元素
        /// </summary>
        protected virtual void CreateCurNoteEle()
        {
            // With existing room game info and m_bIsReChagne set, the call returns before
            // clearing, so the existing element state stays. Otherwise state is cleared even when
            // no elements follow.
            if (m_szRoomGameInfo.Count > 0 && m_bIsReChagne)
                return;
            ClearElementInfo();
            ClearActiveHRoomInfo();
            if (m_szGetEles.Count <= 0)
                return;
            // Immediate elements use the position read here; delayed ones read the lock position
            // again when their timer fires.
            Vector3 nPlayerPos = m_gamePlay.GetPartner().GetTSPos();
            int nIndexCount = 0;
            foreach (var pEData in m_szGetEles)
            {
                //存在元素组
                for (int i = 0; i < pEData.Value.Count; i++)
                {
                    if (pEData.Value[i].EleCfg.m_nDealySec <= 0)
                    {
                        //不需要延时的直接创建
                        CreateEleItem(pEData.Value[i], nPlayerPos);
                    }
                    else
                    {
                        //保存元素信息 计算好的节点                      
                        m_szWaitEles.Add(pEData.Value[i]);
                        // 捕获当前值，避免闭包引用循环变量导致所有 timer 指向同一个索引
                        int _capturedIndex = nIndexCount;
                        // The key in both timer maps equals the element's position in
                        // m_szWaitEles, because all three start empty after ClearElementInfo and
                        // grow together; CreatWaitEle relies on this to find its element.
                        m_szCEleTimer.Add(nIndexCount, m_gamePlay.m_timer.Delay(pEData.Value[i].EleCfg.m_nDealySec, () => CreatWaitEle(_capturedIndex)));
                        // The current game time is stored with the index and removed once the
                        // element is created.
                        m_szWEleSTimer.Add(nIndexCount, m_gamePlay.m_time);
                        nIndexCount++;
                    }
                }
            }
        }
        /// <summary>
        /// 创建元素
        /// </summary>
        /// <param name="pEle"></param>
        /// <param name="pPPos"></param>
        protected void CreateEleItem(EleGroupInfo pEle, Vector3 pPPos)
        {
            // The generation count rises before dispatch, so it also counts elements that later
            // stop on missing data or a locked talent.
            if (m_szGenEleInfo.ContainsKey(pEle.EleCfg.Id))
                m_szGenEleInfo[pEle.EleCfg.Id]++;
            else
                m_szGenEleInfo.Add(pEle.EleCfg.Id, 1);
                
            if (pEle.EleCfg.m_nEType == DRCPNFAEleTypeInfo.EleTypeEvt)
            {
                m_evtEleMgr.CreateElement(pEle, pPPos);
            }
            else if (pEle.EleCfg.m_nEType == DRCPNFAEleTypeInfo.RPFight)
            {
                m_rpfightEleMgr.CreateElement(new List<EleGroupInfo> { pEle});
            }
            else
            {
                var pGCfg = DRCPNFACEGInfo.GetCfgData(pEle.GroupId);
                List<int> szPTypes = new List<int>();
                if(pGCfg != null)
                    szPTypes.AddRange(pGCfg.m_szPTypes);

                if (pEle.EleCfg.m_nEType == DRCPNFAEleTypeInfo.DropItem)
                {
                    // Custom data is read as (item id, count) pairs, each dropped at its own free
                    // position; a trailing unpaired value is ignored. Data a,3,b,1 drops 3 of item
                    // a and 1 of item b.
                    for (int i = 0; i < pEle.EleCfg.m_szCustomData.Length - 1; i += 2)
                    {
                        var nSourcePos = Vector3.zero;
                        Vector3 nPos = RuleCfg.GetFreePos(szPTypes, ref nSourcePos);
                        Vector3 nRot = Vector3.forward;
                        Fun.YJLog(string.Format("Drop item {0} in pos {1}", pEle.EleCfg.m_szCustomData[i], nPos));
                        int nItemCnt = pEle.EleCfg.m_szCustomData[i + 1];
                        m_gamePlay.GetPartner().m_dropItemMgr.DroppedByItem(
                            pEle.EleCfg.m_szCustomData[i], 
                            m_gamePlay.m_dropItemHelper.GetItemCUID(), 
                            nItemCnt,
                            nPos, 
                            nRot, 
                            DropItemHelper.Reason.EleDropItem);
                    }
                    return;
                }

                var nSPos = Vector3.zero;
                Vector4 nNPos = RuleCfg.GetFreePos(szPTypes, ref nSPos);
                if (pEle.EleCfg.m_nEType == DRCPNFAEleTypeInfo.EleTypeGift)
                {
                    if (pEle.EleCfg.m_szCustomData.Length < 2)
                    {
                        Fun.YJErr(string.Format("当前遭遇随机宝箱信息未配置{0}", pEle.EleCfg.Id));
                        return;
                    }

                    // 随机宝箱创建参数：遭遇随机宝箱, pos, rot, (customData)箱子主表ID,权重池ID
                    int[] szPParam = {
                        (int)(nNPos.x * 100f), (int)(nNPos.y * 100f), (int)(nNPos.z * 100f),
                        (int)(nSPos.x * 100f), (int)(nSPos.y * 100f), (int)(nSPos.z * 100f),
                        pEle.EleCfg.m_szCustomData[0], pEle.EleCfg.m_szCustomData[1]
                    };

                    m_pTreasureMgr.RoomTreasure(m_pFAURoot, new List<int[]> { szPParam });
                } 
                else if(pEle.EleCfg.m_nEType == DRCPNFAEleTypeInfo.MysteriousChest
                    && !TalentHelper.IsTalentUnLock(TalFun.SeeChest, m_gamePlay.GetPartner()))
                {
                    GHLog.Log_Red("遭遇神秘宝箱天赋功能未解锁");
                }
                else
                {
                    //创建地面伙伴NPC
                    var szPara = pEle.EleCfg.m_szCustomData;
                    // Custom data holds the NPC id first and its server value second. Without
                    // custom data the element is only logged.
                    if (szPara != null)
                    {
                        if (szPara.Length < 2)
                        {
                            Fun.YJErr(string.Format("当前遭遇{0}对应的自定义效果参数未配置", pEle.EleCfg.Id));
                            return;
                        }
                        int nSvrVal = szPara[1];
                        Fun.YJLog(string.Format("Create npc {0} in pos {1} with cfg Function id {2}", szPara[0], nNPos, szPara[1]));
                        if (CanCreatNpc(szPara[0]))
                        {
                            // In team mode 1, when save data is in use and the current depth
                            // equals the saved depth, the saved position, y rotation and server
                            // value replace the fresh ones, but only for an NPC the save data
                            // holds.
                            if (m_gamePlay.m_room.roomData.teamMode == 1 && m_gamePlay.m_szSaveDataMgr.useSaveData && this.GetDepth() == m_gamePlay.m_szSaveDataMgr.saveData.stageData.saveFADepth)
                            {
                                var pSaveNpcInfo = m_gamePlay.m_szSaveDataMgr.GetSaveNpcInfo(szPara[0]);
                                if (pSaveNpcInfo != null)
                                {
                                    nNPos = new Vector3(pSaveNpcInfo.pos[0], pSaveNpcInfo.pos[1], pSaveNpcInfo.pos[2]);
                                    nSPos = new Vector3(0, pSaveNpcInfo.rot, 0);
                                    nSvrVal = pSaveNpcInfo.svrValue;
                                }
                            }
                            var pData = m_gamePlay.m_npcManager.CreateNpc_Room(szPara[0], nNPos, nSPos, nSvrVal);
                            // Dictionary.Add throws on a duplicate key, so each created NpcData
                            // must be new. Only NPCs that pass CanCreatNpc are registered and can
                            // later count in FinishNpcEle.
                            m_szEleNpc.Add(pData, pEle);
                        }

                    }
                    else
                        Fun.YJLog(string.Format("在位置 {0}处 创建元素逻辑{1}:{2}", nNPos, pEle.EleCfg.Id, pEle.EleCfg.m_sName));
                }
            }
        }
        /// <summary>
        /// 创建之前延时的元素
        /// </summary>
        private  void CreatWaitEle(int nIndex)
        {
            // An index past the list end is ignored.
            if (nIndex >= m_szWaitEles.Count)
                return;
            //添加创建列表
            var pEle = m_szWaitEles[nIndex];
            var pPartner = m_gamePlay.GetPartner();
            Vector3 nPlayerPos = pPartner.m_pCharacterDataMgr.GetLockPos();
            CreateEleItem(pEle, nPlayerPos);
            // The slot is set to null instead of removed so later indices keep pointing at their
            // own elements. The timer id stays in m_szCEleTimer until ClearElementInfo.
            m_szWaitEles[nIndex] = null;
            m_szWEleSTimer.Remove(nIndex);
        }
        /// <summary>
        /// 开启波次
        /// </summary>
        public virtual void OnWMStartBring(int nWave)
        {

        }
        /// <summary>
        /// 是否自动激活下一波次怪物。返回 false 时波次推进由模式控制（如航海中继站按层解锁）。
        /// </summary>
        public virtual bool AutoActivateNextMonsterWave => true;

        /// <summary>
        /// 当前所有活动波次怪物清空后的回调（仅在 AutoActivateNextMonsterWave == false 时会被调用）。
        /// 派生类在此处判定"波次结束"并推进 currentRelayStageLayer 等字段。
        /// </summary>
        public virtual void OnAllActiveMonsterWavesCleared()
        {
        }
        public override void OnMonsterLoaded(Monster pMonster)
        {
            // The base handler and the rule controller see every monster; monsters created with
            // MonsterFrom.Call stop there and reach neither the event manager nor the extra-drop
            // step.
            base.OnMonsterLoaded(pMonster);
            m_pCRulePCtrl?.OnMonsterLoaded(pMonster);
            if (pMonster.m_MonsterData.m_pCreateData.m_eMonsterFrom == MonsterFrom.Call)
                return;
            m_evtEleMgr.OnMonsterLoaded(pMonster);
            AddAccTalentExDropForMonster(pMonster);
        }
    }
}
