using System.Collections.Generic;
using System.Linq;
using TrueSync;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// The room's event elements. A wave event (more or replaced monsters) waits on the monsters it
    /// put in its wave; when they are all dead it counts as a finished element of the node's event
    /// group. Task events wait for their task to start; an event of the room is rewarded when the
    /// room ends.
    /// </summary>
    public class EvtEleMgr
    {
        FAUnitMode m_pFAUnitGame;
        GamePlay m_gamePlay;
        // wave (1-based) -> the event running in it
        readonly Dictionary<int, DRCPNFAEleEvt> m_szWaveEvt = new Dictionary<int, DRCPNFAEleEvt>();
        // wave -> the monsters its event waits on
        readonly Dictionary<int, List<MonsterData>> m_szWaveWait = new Dictionary<int, List<MonsterData>>();
        // task index -> elements waiting for that task
        readonly Dictionary<int, List<EleGroupInfo>> m_szTaskEle = new Dictionary<int, List<EleGroupInfo>>();
        readonly List<EleGroupInfo> m_szRoomEle = new List<EleGroupInfo>();
        readonly List<int> m_szFinishedWave = new List<int>();

        public EvtEleMgr(FAUnitMode pFAUnitGame, GamePlay gamePlay)
        {
            m_pFAUnitGame = pFAUnitGame;
            m_gamePlay = gamePlay;
        }

        /// <summary>
        /// An event element of the room: one whose first custom value names a task waits for that
        /// task; the others count once the room ends.
        /// </summary>
        public void CreateElement(EleGroupInfo pEle, Vector3 pPos)
        {
            int nTask = pEle.EleCfg.m_szCustomData.Length > 0 ? pEle.EleCfg.m_szCustomData[0] : 0;
            if (nTask > 0)
            {
                if (!m_szTaskEle.TryGetValue(nTask, out var szEle)) m_szTaskEle[nTask] = szEle = new List<EleGroupInfo>();
                szEle.Add(pEle);
            }
            else m_szRoomEle.Add(pEle);
        }

        public void ActiveEvtByTask(int nTaskIndex)
        {
            if (!m_szTaskEle.TryGetValue(nTaskIndex, out var szEle)) return;
            m_szTaskEle.Remove(nTaskIndex);
            foreach (var pEle in szEle) m_szRoomEle.Add(pEle);
        }

        public void CreateWaveEvlEvt(int nWave, DRCPNFAEleEvt pEvt)
        {
            m_szWaveEvt[nWave] = pEvt;
        }

        public void AddWaveEvtWaitMonster(int nWave, int nType, List<MonsterData> szMonster)
        {
            if (!m_szWaveWait.TryGetValue(nWave, out var szWait)) m_szWaveWait[nWave] = szWait = new List<MonsterData>();
            foreach (var pMonster in szMonster) if (!szWait.Contains(pMonster)) szWait.Add(pMonster);
        }

        public void OnMonsterLoaded(Monster pMonster)
        {
        }

        /// <summary>
        /// A wave event whose monsters are all dead is finished: it counts for the node's event group.
        /// </summary>
        public void OnMonsterDead(Monster pMonster)
        {
            foreach (var pair in m_szWaveWait.ToList())
            {
                if (!pair.Value.Remove(pMonster.m_MonsterData) || pair.Value.Count > 0) continue;
                m_szWaveWait.Remove(pair.Key);
                if (m_szFinishedWave.Contains(pair.Key)) continue;
                m_szFinishedWave.Add(pair.Key);
                if (m_szWaveEvt.TryGetValue(pair.Key, out var pEvt))
                    m_pFAUnitGame.AddFEleAmount(m_pFAUnitGame.CurFNode.m_nEvtEGId, false, pEvt.Id);
            }
        }

        /// <summary>
        /// The room is won: its active event elements count as finished.
        /// </summary>
        public void RewardInAttrEelEvt(Vector3 pPos)
        {
            foreach (var pEle in m_szRoomEle) m_pFAUnitGame.AddFEleAmount(pEle.GroupId, pEle.EleCfg.SaveProcess(), pEle.EleCfg.Id);
            m_szRoomEle.Clear();
        }

        /// <summary>
        /// A GM runs a wave event in the current wave.
        /// </summary>
        public bool TryGmActiveFAEleEvt(DRCPNFAEleEvt pEvt, out string sFailReason)
        {
            sFailReason = string.Empty;
            if (pEvt == null) { sFailReason = "event config missing"; return false; }
            if (m_pFAUnitGame.m_pCRulePCtrl == null) { sFailReason = "no room running"; return false; }
            CreateWaveEvlEvt(m_pFAUnitGame.curMonsterWave + 1, pEvt);
            return true;
        }

        public void ClearEleInfo()
        {
            m_szWaveEvt.Clear();
            m_szWaveWait.Clear();
            m_szTaskEle.Clear();
            m_szRoomEle.Clear();
            m_szFinishedWave.Clear();
        }
    }
}
