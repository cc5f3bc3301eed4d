using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// A unit with a body: attach points on its node, its network entity and its physics scene.
    /// </summary>
    public partial class Character : TargetableObj
    {
        public CharacterNetworkEntity characterNetworkEntity;
        public BuffController m_pBuffController;
        public CPlayAni m_pCPlayAni = new CPlayAni();
        /// <summary>The character's weapon system (a partner's guns).</summary>
        public TrueSync.PlayerWeapon m_pPlayerWeapon;

        /// <summary>The buffs of every unit go through the one buff manager.</summary>
        public BuffMgr m_buffMgr => BuffMgr.Inst;

        /// <summary>The data as this character's own kind (PartnerData, MonsterData).</summary>
        public TargetableObjectData m_Data => m_TargetableObjectData;

        public override void InitTargetable(TargetableObjectData data, GamePlay gamePlay)
        {
            base.InitTargetable(data, gamePlay);
            if (characterNetworkEntity == null) characterNetworkEntity = GetComponent<CharacterNetworkEntity>();
            if (characterNetworkEntity != null)
            {
                characterNetworkEntity.OnInitTargetable(this);
                data.m_nNetID = characterNetworkEntity.netId;
            }
            m_pBuffController = new BuffController(data);
            if (skillControllerNetwork == null) skillControllerNetwork = GetComponent<SkillControllerNetworkEntity>();
            if (skillControllerNetwork != null) skillControllerNetwork.m_character = this;
        }

        /// <summary>The weapon model is shown (again after a skill hid it).</summary>
        public bool m_bShowWeapon = true;

        public void ShowWeaponBySkillEnd(bool bShow)
        {
            m_bShowWeapon = bShow;
        }

        /// <summary>A point of the body (CharacterNode), else the body itself.</summary>
        public Transform GetAttachPoint(int nType)
        {
            Transform point = m_pCharacterNode != null ? m_pCharacterNode.GetAttachPoint(nType, null) : null;
            return point != null ? point : transform;
        }
    }
}
