using System.Collections.Generic;
using Battle;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// The data of a player's partner: its owner and player record, its config row, weapons by
    /// slot, the launcher bonuses its words give, its skills and its revives.
    /// </summary>
    public partial class PartnerData : CharacterData
    {
        /// <summary>The owning player's uid.</summary>
        public long nOwnerCID;
        public int nPartnerID;
        public Partner pPartner;
        public RoomPlayerData m_playerData;
        public DRCPNPartnerInfo partnerCfgData;
        /// <summary>Steered by a player (not the AI).</summary>
        public bool bIsPlayerCtrl = true;
        /// <summary>Steered by this machine's player (the client's own; never on the server).</summary>
        public bool bIsSelfPlayerCtrl;
        public int ReviveCount;
        public RougeMgr m_rougeMgr;
        public PartnerRollEnergy m_pRollEnergy = new PartnerRollEnergy();

        public PartnerData()
        {
        }

        public PartnerData(long uid, RoomPlayerData playerData) : base((int)uid)
        {
            nOwnerCID = uid;
            m_playerData = playerData;
            nPartnerID = playerData?.partnerID ?? 0;
            m_nCfgID = nPartnerID;
            DRCPNPartnerInfo.m_szDict.TryGetValue(nPartnerID, out partnerCfgData);
            ReviveCount = playerData?.reviveCount ?? 0;
            Forcetype = ForceType.Force0;
            m_pAttr.InitAttr(AttrManager.CreateDefAttr());
            m_rougeMgr = new RougeMgr(this);
        }
    }
}
