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
        public CapsuleCollider capsule;
        public GameObject m_pModel;
        public MonsterCtr MonserCtr = new MonsterCtr();

        public void InitMonster(GamePlay pGamePlay, MonsterData pData)
        {
            m_gamePlay = pGamePlay;
            m_MonsterData = pData;
            m_pModel = gameObject;
            capsule = GetComponent<CapsuleCollider>();
            MonserCtr.animator = GetComponentInChildren<Animator>();
            // The data's position is in the room (NpcCreater puts the monster under the room's root, at its height band).
            transform.localPosition = pData.Position;
            transform.rotation = pData.Rotation;
            InitTargetable(pData, pGamePlay);
            pData.OnInitSkillData(pData.m_szSkillIds, true);
            if (pData.MonsterAICfgData == null) return;
            // The AI before the phase machine, which pauses its skill choice while the first phase's enter skill waits.
            AITree = gameObject.AddComponent<AIBehaviorTreeCon>();
            // Its spawn point's patrol path: m_szPatrol is [its number in the group, the PatrolPath row].
            AITree.OnInit(this, pData.MonsterAICfgData, pData.m_nSmallTeamID, pData.m_szPatrol?.Count > 1 ? pData.m_szPatrol[1] : 0);
            if (pData.MonsterAICfgData.m_szPhaseEnterCond.Length > 0)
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
                    // A death drop is [drop uid, item id, count, show row].
                    pPartner.m_dropItemMgr.DroppedByItem(szItem[1], szItem[0], szItem[2], pPos, Vector3.forward, DropItemHelper.Reason.MONSTER_DEATH);
                }
            }
            (m_gamePlay.m_game as FAUnitMode)?.OnMonsterDead(this);
            OnDestroyEntity();
        }

        public override void OnDestroyEntity()
        {
            m_gamePlay?.m_npcManager?.OnMonsterRemoved(this);
            base.OnDestroyEntity();
        }
    }
}
