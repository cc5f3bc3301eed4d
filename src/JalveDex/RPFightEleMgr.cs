/*
 * Spawns monsters for fight elements wave by wave on a timer. CreateElement registers each element
 * config under a consecutive index and runs its first wave at once. CreateMonster then builds that
 * wave's monster list, spawns as many as the element's limit allows around the partner, and
 * schedules itself for the next wave. OnMonsterDead removes a dead monster from its element's list
 * and reports the element finished once all its waves are created and the list is empty. The
 * config list and four dictionaries share that index, and ClearEleInfo cancels every timer and
 * empties them together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TrueSync;
using UnityEngine;

namespace JalveDex
{
    public class RPFightEleMgr
    {
        private GamePlay m_gamePlay;
        private FAUnitMode m_pFAUnitGame = null;

        private Dictionary<int, long> m_szCMTimer = new Dictionary<int, long>();
        /// <summary>
        /// Ids of per-monster spawn delay timers, kept so ClearEleInfo can cancel them.
        /// </summary>
        private List<long> m_szDealyEqueueTimer = new List<long>();
        private List<DRCPNFAEleRPFight> m_szEffEle = new List<DRCPNFAEleRPFight>();
        private Dictionary<int, int> m_szGroupInfo = new Dictionary<int, int>();
        /// <summary>
        /// Zero-based index of the next wave to create for each element.
        /// </summary>
        private Dictionary<int, int> m_szMGIndex = new Dictionary<int, int>();
        /// <summary>
        /// Monsters created and not yet reported dead, per element. Their count lowers how many the
        /// next wave may spawn.
        /// </summary>
        private Dictionary<int, List<TrueSync.MonsterData>> m_szMonster =
            new Dictionary<int, List<TrueSync.MonsterData>>();

        private Dictionary<int, long> m_szRLocalTimer = new Dictionary<int, long>();

        public RPFightEleMgr(FAUnitMode pFAunitGame, GamePlay gamePlay)
        {
            m_pFAUnitGame = pFAunitGame;
            m_gamePlay = gamePlay;
        }

        /// <summary>
        /// Keys start at the current config count, so a later call continues the numbering, and a
        /// config that is missing uses no index. Dictionary.Add throws on an existing key, so these
        /// maps must be cleared together with m_szEffEle.
        /// </summary>
        public void CreateElement(List<EleGroupInfo> szEles)
        {
            var nLastCount = m_szEffEle.Count;
            for (var i = 0; i < szEles.Count; i++)
            {
                var pCfg = DRCPNFAEleRPFight.GetCfgData(szEles[i].EleCfg.m_nEleEffId);
                if (pCfg == null)
                    continue;

                m_szEffEle.Add(pCfg);
                m_szGroupInfo.Add(nLastCount, szEles[i].GroupId);
                m_szMGIndex.Add(nLastCount, 0);

                CreateMonster(nLastCount);
                nLastCount++;
            }
        }

        /// <summary>
        /// Each map of timer ids is cancelled before it is cleared, so no scheduled CreateMonster
        /// or RelocalMPos call remains for an index that is gone.
        /// </summary>
        public void ClearEleInfo()
        {
            foreach (var vCMTimer in m_szCMTimer)
            {
                long nTimer = vCMTimer.Value;
                m_gamePlay.m_timer.Cancel(nTimer);
            }

            m_szCMTimer.Clear();

            foreach (var vMLTimer in m_szRLocalTimer)
            {
                long nTimer = vMLTimer.Value;
                m_gamePlay.m_timer.Cancel(nTimer);
            }

            m_szRLocalTimer.Clear();

            m_szMonster.Clear();
            m_szEffEle.Clear();
            m_szMGIndex.Clear();
            m_szGroupInfo.Clear();


            for (int i = 0; i < m_szDealyEqueueTimer.Count; i++)
                m_gamePlay.m_timer.Cancel(m_szDealyEqueueTimer[i]);
            m_szDealyEqueueTimer.Clear();
        }

        /// <summary>
        /// Cancels any pending next-wave timer for this element, so a direct call and a timed call
        /// cannot both build the same wave.
        /// </summary>
        private void CreateMonster(int nIndex)
        {
            m_szCMTimer.TryGetValue(nIndex, out var nTimer);
            m_gamePlay.m_timer.Cancel(ref nTimer);
            var pEffEle = m_szEffEle[nIndex];
            var nCurGMIndex = m_szMGIndex[nIndex];

            m_pFAUnitGame.curMonsterWave = nCurGMIndex;
            var nCurGNum = pEffEle.TotalMWaves();
            if (nCurGNum <= nCurGMIndex)
            {
                Fun.YJLog($"当前要创建的怪物组合 {nCurGMIndex},怪物总波次 {nCurGNum}");
                m_szRLocalTimer.TryGetValue(nIndex, out var nTick);
                m_gamePlay.m_timer.Cancel(ref nTick);
                return;
            }


            var pMGInfo = pEffEle.GetMGInfo(nCurGMIndex);
            if(pMGInfo == null)
            {
                Fun.YJErr(
                    $"RPFightEleMgr CreateMonster group config missing. eleIndex={nIndex}, waveIndex={nCurGMIndex + 1}.");
                return;
            }

            int nMGCfgId = pMGInfo.Id;
            // Wave numbers passed on are one-based, while m_szMGIndex is zero-based.
            int nFWaveIndex = nCurGMIndex + 1;
            m_pFAUnitGame.SetSkillCallMonsterStageWaveContext(nFWaveIndex, nMGCfgId);

            var pWaveBAttAddCfg =
                DRCPNMGBAttAddCfg.GetCfg(m_pFAUnitGame.CurGMCfg.TPId, m_pFAUnitGame.CurFNode.m_nDepth, nFWaveIndex);

            // Rows are read as monster id, count and three more values. In the expanded lists
            // below, index 1 is the spawn delay in milliseconds, index 2 the key for
            // DRCPNFAMGBasicAttr.GetAddAttr, and index 3 is passed to CreateMonsterData.
            List<List<int>> gmCfg = pMGInfo.GetMonserInfo();
            if (m_pFAUnitGame.GameMode == GameMode.OrchardWarMode && pWaveBAttAddCfg != null)
                pWaveBAttAddCfg.ReplaceFirstCreateMonsterIdForOrchardWar(gmCfg, (m_pFAUnitGame as OrchardWarMode)?.OrchardWarBossId ?? 0);
            List<List<int>> szTimeGM = new List<List<int>>();
            List<List<int>> szDTime = new List<List<int>>(); //定时怪物
            // Each row is expanded into one entry per monster. Monsters with a config m_nType
            // above zero go to the timed list; rows with no monster config are dropped.
            for (int i = 0; i < gmCfg.Count; i++)
            {
                int nCount = gmCfg[i][1];
                DRCPNMonster pCfg = DRCPNMonster.GetConfig(gmCfg[i][0]);
                if (pCfg == null)
                    continue;

                bool bTimeLive = pCfg.m_nType > 0;
                while (nCount > 0)
                {
                    if (bTimeLive)
                        szDTime.Add(new List<int>()
                            { gmCfg[i][0], gmCfg[i][2], gmCfg[i][3], gmCfg[i][4] });
                    else
                        szTimeGM.Add(new List<int>()
                            { gmCfg[i][0], gmCfg[i][2], gmCfg[i][3], gmCfg[i][4] });
                    nCount--;
                }
            }

            // The check counts both timed and non-timed monsters, so only a wave with no monsters
            // at all spawns nothing, and the wave index is not advanced.
            if (szTimeGM.Count <= 0 && szDTime.Count <= 0)
            {
                Fun.YJLog($"等待创建的怪物数量为0");
                return;
            }

            // The spawn count is m_nMaxAmount minus this element's live monsters. Timed monsters
            // are added on top, after a floor of zero. With a maximum of 5, 7 alive and 1 timed:
            // 5-7=-2, raised to 0, plus 1 = 1, so only the timed monster spawns. With no timed
            // monster, -2 stays and nothing spawns.
            var nLockMEmitPointAmount = pEffEle.m_nMaxAmount;
            if (m_szMonster.ContainsKey(nIndex))
            {
                Fun.YJLog($"Craete monster alive {m_szMonster[nIndex].Count}");
                nLockMEmitPointAmount -= m_szMonster[nIndex].Count;
            }

            if (szDTime.Count > 0)
            {
                nLockMEmitPointAmount = Mathf.Max(0, nLockMEmitPointAmount); //不管之前是否有怪物存在都需要创建怪物
                nLockMEmitPointAmount += szDTime.Count;
                // Placing timed monsters at the front lets the picks below take them first.
                szTimeGM.InsertRange(0, szDTime);
            }

            Fun.YJLog($"Craete monster {nLockMEmitPointAmount}");
            if (nLockMEmitPointAmount > 0) //锁定怪物不会补充
            {
                // The position recheck timer starts only once per element, and only when
                // m_nReLoaclSec is positive.
                if (pEffEle.m_nReLoaclSec > 0 && !m_szRLocalTimer.ContainsKey(nIndex))
                {
                    m_szRLocalTimer.Add(nIndex,
                        m_gamePlay.m_timer.Delay(pEffEle.m_nReLoaclSec, () => RelocalMPos(nIndex)));
                }

                DRCPNMonster pGMCfg;
                Partner pPartner = m_gamePlay.GetPartner();
                var pPartnerPos = pPartner.m_pCharacterDataMgr.GetLockPos();
                var pFAUPosCfg = m_pFAUnitGame.RuleCfg.GetComponent<FAUPosCfg>();
                Vector3 pXAxis = pPartner.transform.TransformDirection(Vector3.right);
                Vector3 pZAxis = pPartner.transform.TransformDirection(Vector3.forward);
                // Spawn points are laid out from the partner's lock position and facing;
                // GetFreePos draws from this area.
                pFAUPosCfg.InitArea(pPartnerPos, pXAxis, pZAxis, pEffEle.PointValid);

                var pMonsterCreateData = new MonsterCreateData_Base();
                pMonsterCreateData.InitData(MonsterFrom.FARPFight);
                pMonsterCreateData.SetStageWaveIndex(nFWaveIndex);
                int nRot = (int)pPartner.transform.rotation.eulerAngles.y;
                nRot += 180;
                int nEleIndex = nIndex;
                List<TrueSync.MonsterData> szMIndex = new List<TrueSync.MonsterData>();
                if (m_szMonster.ContainsKey(nIndex))
                    szMIndex = m_szMonster[nIndex];
                else
                    m_szMonster.Add(nIndex, szMIndex);
                var nMLvl = 1;
                var nMLLvl = 1;
                int[] szMAddAtt = null;
                int[] szRuleMAddAtt = m_pFAUnitGame.GameModeMonsterAttr();
                var isLevelEntranceMonster = m_pFAUnitGame.CurURScn.ForcePlayCreateEff(nFWaveIndex);
                if (pWaveBAttAddCfg != null)
                {
                    nMLvl = pWaveBAttAddCfg.m_nMonsterLvl;
                    nMLLvl = pWaveBAttAddCfg.m_nLogicMLvl;
                    szMAddAtt = pWaveBAttAddCfg.m_szAttrInfo;
                    isLevelEntranceMonster |= pWaveBAttAddCfg.m_nPCreateEff > 0;
                }
                var nDTimeLeft = szDTime.Count;
                while (nLockMEmitPointAmount > 0)
                {
                    // While timed monsters remain, the pick is limited to the first nDTimeLeft
                    // entries. Because removal keeps the timed ones at the front, these are
                    // exactly the remaining timed monsters. Random.Range with ints excludes the
                    // upper bound.
                    var nIndexMG = UnityEngine.Random.Range(0, nDTimeLeft > 0 ? nDTimeLeft : szTimeGM.Count);
                    DRCPNMonster.m_szDict.TryGetValue(szTimeGM[nIndexMG][0], out pGMCfg);
                    var pos = pGMCfg != null ? pFAUPosCfg.GetFreePos(pGMCfg.GetRandomOrder(), pGMCfg.m_szPOrder.ToList()) : null;
                    if (pos == null) //设计定义位置错误
                    {
                        Fun.YJLog(m_pFAUnitGame.m_pFAURoot.name + "  没有合适的位置，使用主控位置");
                        pos = new BFACfg.PosInfo(pPartner.transform.localPosition);
                    }

                    // Extra attributes are layered: the group's base attributes, then the wave
                    // config's, then the game mode's.
                    var kgm = DRCPNFAMGBasicAttr.GetAddAttr(pMGInfo.Id, szTimeGM[nIndexMG][2]);
                    kgm = DRCPNAttrInfo.AddExtraBasicAttData(kgm, szMAddAtt);
                    kgm = DRCPNAttrInfo.AddExtraBasicAttData(kgm, szRuleMAddAtt);
                    // nIndexMG + 1 is the pick's position in the shrinking list at that moment,
                    // not in the original config.
                    var data = m_gamePlay.m_npcManager.CreateMonsterData(szTimeGM[nIndexMG][0], nMLLvl,
                        m_pFAUnitGame.DefenceForce, pMonsterCreateData,
                        pos.m_szPos, nRot, szTimeGM[nIndexMG][3], nEleIndex, nIndexMG + 1, null,
                        0, kgm, nMLvl, isLevelEntranceMonster);
                    szMIndex.Add(data);
                    DealyEqueueMonseter(szTimeGM[nIndexMG][1], data);
                    nLockMEmitPointAmount--;
                    // The loop also stops when the list empties, so a limit larger than the list
                    // spawns each monster once.
                    szTimeGM.RemoveAt(nIndexMG);
                    if (nDTimeLeft > 0)
                        nDTimeLeft--;
                    if (szTimeGM.Count <= 0)
                        break;
                }

                if (pWaveBAttAddCfg != null)
                {
                    pWaveBAttAddCfg.DistributeMonsterCTs(szMIndex);
                }
            }


            // The wave index advances even when the limit allowed no spawns, so leftover monsters
            // of this wave are not retried.
            nCurGMIndex++;
            m_szMGIndex[nIndex] = nCurGMIndex;
            // The next wave is scheduled after m_nCMISec, and the element's timer entry is
            // overwritten if it exists.
            if (pEffEle.TotalMWaves() > nCurGMIndex)
            {
                if (m_szCMTimer.ContainsKey(nIndex))
                    m_szCMTimer[nIndex] =
                        m_gamePlay.m_timer.Delay(pEffEle.m_nCMISec, () => CreateMonster(nIndex));
                else
                    m_szCMTimer.Add(nIndex, m_gamePlay.m_timer.Delay(pEffEle.m_nCMISec, () => CreateMonster(nIndex)));
            }
        }

        /// <summary>
        /// Returns true only when this death empties its element's live list. An untracked monster,
        /// or one whose list still has members, returns false. Completion is reported only if the
        /// emptied element has no waves left to create.
        /// </summary>
        public bool OnMonsterDead(Monster pMonster)
        {
            int nEleIndex = -1;
            foreach (var pv in m_szMonster)
            {
                if (pv.Value.Remove(pMonster.m_MonsterData))
                {
                    if (pv.Value.Count <= 0)
                    {
                        nEleIndex = pv.Key;
                    }

                    break;
                }
            }

            if (nEleIndex == -1)
                return false;

            var pEffEle = m_szEffEle[nEleIndex];
            var pCurGNum = m_szMGIndex[nEleIndex];
            if (pCurGNum >= pEffEle.TotalMWaves())
            {
                m_pFAUnitGame.AddFEleAmount(m_szGroupInfo[nEleIndex],
                    DRCPNFAEleInfo.SaveProcess(DRCPNFAEleTypeInfo.RPFight, pEffEle.Id),
                    DRCPNFAEleInfo.GetEleId(DRCPNFAEleTypeInfo.RPFight, pEffEle.Id), 1);
            }

            return true;
        }

        /// <summary>
        /// A delay of zero or below spawns at once. Otherwise the timer id is kept so ClearEleInfo
        /// can cancel it.
        /// </summary>
        private void DealyEqueueMonseter(int nDealyMilSec, TrueSync.MonsterData pMonster)
        {
            if (nDealyMilSec <= 0)
                m_gamePlay.m_npcManager.CreateMonster(pMonster);
            else
            {
                var nMilTick = m_gamePlay.m_timer.DelayMilliseconds(nDealyMilSec, () =>
                {
                    m_gamePlay.m_npcManager.CreateMonster(pMonster);
                });
                m_szDealyEqueueTimer.Add(nMilTick);
            }
        }

        /// <summary>
        /// Does nothing unless the element has live monsters and the partner's truncated local yaw,
        /// taken modulo 360, is 0 or 1 degree.
        /// </summary>
        private void RelocalMPos(int nIndex)
        {
            Fun.YJLog($"Relocal Monster pos {nIndex}");
            if (!m_szMonster.ContainsKey(nIndex))
                return;
            var szMonsterGroup = m_szMonster[nIndex];
            if (szMonsterGroup.Count <= 0)
                return;
            var pGroup = m_szEffEle[nIndex];
            FAUPosCfg pFAUPosCfg = m_pFAUnitGame.RuleCfg.GetComponent<FAUPosCfg>();
            var bInitRelocalArea = false;
            var pPartner = m_gamePlay.GetPartner();
            int nPartnerEulerAngleAY = (int)pPartner.transform.localEulerAngles.y;
            nPartnerEulerAngleAY %= 360;
            if (Mathf.Abs(nPartnerEulerAngleAY) > 1) //只有在背上走才计算重新生成位置
                return;
            var pPartnerPos = pPartner.m_pCharacterDataMgr.GetLockPos();
            Vector3 pZAxis = pPartner.transform.TransformDirection(Vector3.forward);

            int nLenGroup = szMonsterGroup.Count;
            for (int i = 0; i < nLenGroup; i++)
            {
                // Uses the live Monster's position when one is bound, else the position stored in
                // the data.
                Vector3 tVirDisV = Vector3.zero;
                var nPartnerChara = szMonsterGroup[i].m_pTargetableObj as Monster;
                if (nPartnerChara != null)
                    tVirDisV = nPartnerChara.GetTSPos() - pPartnerPos;
                else
                    tVirDisV = szMonsterGroup[i].Position - pPartnerPos;

                // A monster is left alone if it is within m_fRLDis of the partner, or within a
                // cone m_fDisRadius degrees wide around forward. For example, with a width of 90,
                // a monster 40 degrees off forward is skipped.
                if (tVirDisV.magnitude <= pGroup.m_fRLDis)
                    continue;
                // The height is replaced by the forward axis's height before the angle is
                // measured.
                tVirDisV.y = pZAxis.y;
                var nAngle = Vector3.Angle(tVirDisV, pZAxis);
                if (nAngle <= pGroup.m_fDisRadius / 2)
                    continue;

                // The spawn area is rebuilt at most once per call, and only when some monster
                // falls outside both limits.
                if (bInitRelocalArea == false)
                {
                    bInitRelocalArea = true;
                    Vector3 pXAxis = pPartner.transform.TransformDirection(Vector3.right);
                    pFAUPosCfg.InitArea(pPartnerPos, pXAxis, pZAxis, pGroup.PointValid);
                }
            }
        }
    }
}
