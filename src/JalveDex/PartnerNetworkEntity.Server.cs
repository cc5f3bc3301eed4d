using System.Collections.Generic;
using System.Threading.Tasks;
using Battle;
using GHGameKit;
using Mirror;
using RougeSkill;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// The player object's server state: its room, partner and uid, the synced shop and chest, the
    /// run's currencies and outside items, and the replies only its owner receives.
    /// </summary>
    public partial class PartnerNetworkEntity
    {
        public GamePlay m_gamePlay;
        public Partner m_partner;
        public long m_uid;

        [SyncVar(hook = nameof(OnPartnerDataChanged))]
        public SyncPartnerData m_partnerData = new SyncPartnerData();

        public readonly SyncStoreData m_storeData = new SyncStoreData();
        public readonly SyncMChestData m_chestData = new SyncMChestData();

        /// <summary>The run's currencies: id → amount.</summary>
        public Dictionary<int, int> m_coins = new Dictionary<int, int>();
        /// <summary>Items brought in from outside the run: id → count.</summary>
        public Dictionary<int, int> m_allOutsideItems = new Dictionary<int, int>();
        /// <summary>The secondary weapon is in use, as the server decided.</summary>
        public bool authoritativeSecWeaponActive;
        /// <summary>Seconds since the last latency check.</summary>
        private float a;
        private bool m_buyGoodsInProgress;
        private bool m_reviveRequestInProgress;

        [TargetRpc]
        public void TargetBuyGoods(bool success)
        {
        }

        [TargetRpc]
        public void TargetOpenMChest(int ruleId, int chapter, int npcId, int buyWordEntity, int maxRefreshTimes)
        {
        }

        [TargetRpc]
        public void TargetRefreshChest(bool success, int maxRefreshTimes)
        {
        }

        [TargetRpc]
        public void TargetOpenStore(int storeID)
        {
        }

        [TargetRpc]
        public void TargetRefreshRougeStore(int ret)
        {
        }

        [TargetRpc]
        public void TargetSyncCurrentLevelMonsterTypeKillCount(int roomLevel, int monsterType, int killCount)
        {
        }

        [TargetRpc]
        public void TargetOpenHintMsgUI(string msg)
        {
        }

        [TargetRpc]
        public void TargetShowSystemChatMessageWithArgs(NetworkConnection conn, string msg)
        {
        }

        [TargetRpc]
        public void TargetSettlement()
        {
        }

        /// <summary>
        /// Revives the partner when the mode allows one: full HP and armor, back in the fight, the
        /// revive counted; the owner is told through RpcOnDeath's counterpart, the synced HP.
        /// </summary>
        private async Task ExecuteCmdOnReviveAsync()
        {
            if (m_partner == null || m_gamePlay?.m_game == null || !m_partner.m_pData.IsDeath())
            {
                return;
            }
            await Task.Yield();
            PartnerData data = m_partner.m_pData;
            data.m_pAttr.CoverAttrs((int)EAttribute.Hp, data.m_pAttr.m_nMaxHp);
            data.m_pAttr.CoverAttrs((int)EAttribute.Armor, data.m_pAttr.m_nMaxArmor);
            data.m_nFightState = FightState.Normal;
            m_partner.m_nState = ActorState.Common;
            data.ReviveCount++;
            m_gamePlay.m_game.AliveTimes++;
            if (m_partner.m_playerData != null) m_partner.m_playerData.reviveCount = data.ReviveCount;
        }

        /// <summary>The armoury of the NPC born at npcBornId (by the NPC's id).</summary>
        private bool TryGetWeaponArmouryByNpcBornId(int npcBornId, out DRCPNweapomArmoury armoury)
        {
            armoury = null;
            if (!DRCPNNpcBorn.m_szDict.TryGetValue(npcBornId, out DRCPNNpcBorn born) || born == null)
            {
                GHLog.Error($"Weapon armoury: npc born {npcBornId} not found");
                return false;
            }
            foreach (DRCPNweapomArmoury row in DRCPNweapomArmoury.m_szDict.Values)
            {
                if (row.m_nNpcId == born.m_nNpcId)
                {
                    armoury = row;
                    return true;
                }
            }
            GHLog.Error($"Weapon armoury: none for npc {born.m_nNpcId} (born {npcBornId})");
            return false;
        }

        private void LogGmCreateLastWaveMonsterFailed(int nMonsterId, string reason)
        {
            string msg = $"GM create last-wave monster failed. monsterId={nMonsterId}, reason={reason}";
            Debug.LogError(msg);
            TargetOpenHintMsgUI(msg);
        }

        private void LogGmActiveFAEleEvtFailed(int evtId, string reason)
        {
            string msg = $"GM active FAEleEvt failed. evtId={evtId}, reason={reason}";
            Debug.LogError(msg);
            TargetOpenHintMsgUI(msg);
        }

        /// <summary>The player's account record follows the run's currencies.</summary>
        public void UpdateAccountData()
        {
            RoomPlayerData player = m_partner?.m_playerData;
            if (player == null) return;
            foreach (var pair in m_coins)
            {
                player.battleItems[pair.Key] = pair.Value;
            }
        }
    }
}
