using Mirror;
using TrueSync;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// A monster in a room, built from its MonsterData by the NPC creator. Its death drops its items
    /// for every player, tells the run (waves, elements) and takes it out of the room.
    /// </summary>
    public class Monster : Character
    {
        public MonsterData m_MonsterData;
        public GamePlay m_gamePlay;
        public bool m_bDeathDone { get; private set; }

        public void InitMonster(GamePlay pGamePlay, MonsterData pData)
        {
            m_gamePlay = pGamePlay;
            m_MonsterData = pData;
            pData.m_pTargetableObj = this;
            m_TargetableObjectData = pData;
            transform.position = pData.Position;
            transform.rotation = pData.Rotation;
            if (pData.MonsterAICfgData != null && pData.MonsterAICfgData.m_szPhaseEnterCond.Length > 0)
            {
                pData.m_phaseCtrl = gameObject.AddComponent<MonsterAIPhaseCtrl>();
                pData.m_phaseCtrl.Init(this, pData);
            }
        }

        /// <summary>
        /// Dies once: drops, then the run hears of it, then the monster leaves the room.
        /// </summary>
        public void OnMonsterDeath()
        {
            if (m_bDeathDone) return;
            m_bDeathDone = true;
            m_MonsterData.m_bDead = true;
            m_MonsterData.m_phaseCtrl?.StopForDeath();
            Vector3 pPos = transform.position;
            foreach (Partner pPartner in m_gamePlay.GetPartners())
            {
                foreach (int[] szItem in m_MonsterData.m_szDeathDropItem)
                {
                    pPartner.m_dropItemMgr.DroppedByItem(szItem[0], szItem[1], szItem[2], pPos, Vector3.forward, DropItemHelper.Reason.MONSTER_DEATH);
                }
            }
            (m_gamePlay.m_game as FAUnitMode)?.OnMonsterDead(this);
            OnDestroyEntity();
        }

        public void OnDestroyEntity()
        {
            m_gamePlay?.m_npcManager?.OnMonsterRemoved(this);
            if (NetworkServer.active && GetComponent<NetworkIdentity>() != null) NetworkServer.Destroy(gameObject);
            else Destroy(gameObject);
        }
    }
}
