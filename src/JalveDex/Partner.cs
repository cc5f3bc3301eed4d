using System.Collections.Generic;
using Battle;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// A player's partner: the player object a connection owns (with PartnerNetworkEntity,
    /// PartnerNetworkEntityUp and its skill entity), its data and the player's managers of the run.
    /// </summary>
    public partial class Partner : Character
    {
        public PartnerNetworkEntity playerNetworkEntity;
        public PartnerNetworkEntityUp partnerNetworkEntityUp;
        public PartnerData m_pData;
        public RoomPlayerData m_playerData;
        public CharacterDataMgr m_pCharacterDataMgr;
        public WeaponDropBonusMgr m_WeaponDropBonusMgr;
        public TrueSync.PlayerWeapon m_pPlayerWeapon;
        public WeaponManager m_pWeaponManager;
        public WeaponManager m_pSecWPMgr;
        public DropItemMgr m_dropItemMgr;
        public RougeSkill.RougeSkillMgr m_rougeSkillMgr;
        public WordEntryComEffMgr m_wordEntryComEffMgr;
        public ExtractCiTiaoMg m_extractCiTiaoMg;
        public RougeSkill.StoreMgr m_storeMgr;
        public MChestMgr m_mChestMgr;
        public MoneyMgr m_moneyMgr;
        public CollectionMgr m_collectionMgr;
        public RougeManager m_rougeMgr => m_pData?.m_rougeMgr;
        public GameObject m_pModel;
        public float ModeWidth = 0.5f;
        public List<ReviveData> m_szReviveBuffDatas = new List<ReviveData>();

        /// <summary>The player's uid.</summary>
        public long Uid => m_pData?.nOwnerCID ?? 0;

        /// <summary>
        /// Builds the partner of a player of the room on its player object: its data, its body, its
        /// network entities and its managers.
        /// </summary>
        public void InitPartner(GamePlay gamePlay, long uid, RoomPlayerData playerData)
        {
            m_playerData = playerData;
            m_pData = new PartnerData(uid, playerData) { pPartner = this };
            m_nCid = (int)uid;
            m_pModel = gameObject;
            m_pCharacterDataMgr = new CharacterDataMgr(this);
            InitTargetable(m_pData, gamePlay);
            m_WeaponDropBonusMgr = new WeaponDropBonusMgr(this);

            playerNetworkEntity = GetComponent<PartnerNetworkEntity>();
            partnerNetworkEntityUp = GetComponent<PartnerNetworkEntityUp>();
            partnerNetworkEntityUp.SetPartner(this);
            InitManagers(gamePlay, uid);
            playerNetworkEntity.m_uid = uid;
            playerNetworkEntity.OnInitialize(this);
        }

        /// <summary>The player's run managers (weapons, drops, words, shop, money, ...), kept by the room per uid too.</summary>
        private void InitManagers(GamePlay gamePlay, long uid)
        {
            m_pPlayerWeapon = new TrueSync.PlayerWeapon(this);
            m_pWeaponManager = new WeaponManager();
            m_pWeaponManager.Init(this, m_pPlayerWeapon, null);
            m_dropItemMgr = new DropItemMgr(this);
            m_rougeSkillMgr = new RougeSkill.RougeSkillMgr(this);
            m_wordEntryComEffMgr = new WordEntryComEffMgr(this);
            m_extractCiTiaoMg = new ExtractCiTiaoMg(this);
            m_storeMgr = new RougeSkill.StoreMgr(this);
            m_mChestMgr = new MChestMgr(this);
            m_moneyMgr = new MoneyMgr(this);
            m_collectionMgr = new CollectionMgr(this, m_playerData?.battleCollecList.Keys ?? (IEnumerable<int>)new int[0]);
            gamePlay.m_szStoreMgr[uid] = m_storeMgr;
            gamePlay.m_szMChestMgr[uid] = m_mChestMgr;
            gamePlay.m_szMoneyMgr[uid] = m_moneyMgr;
            gamePlay.m_szCollectionMgr[uid] = m_collectionMgr;
        }

        void Update()
        {
            m_pData?.m_pRollEnergy.OnUpdate(Time.deltaTime);
        }

        /// <summary>Sets one attribute (a save's HP and armor).</summary>
        public void SetAttrData(int nAttrId, long nValue)
        {
            m_pData.m_pAttr.CoverAttrs(nAttrId, nValue);
        }

        public void SetRollNum(float fNum)
        {
            m_pData.m_pRollEnergy.SetRollNum(fNum);
            playerNetworkEntity?.RpcSetRollNum(m_pData.m_pRollEnergy.GetRollNum());
        }

        /// <summary>Dies: HP to 0 and out of the fight; the mode decides on revives.</summary>
        public virtual void OnDeath(TargetableObjectData pKiller)
        {
            m_pData.m_pAttr.CoverAttrs((int)EAttribute.Hp, 0);
            m_pData.m_nFightState = FightState.Death;
            m_nState = ActorState.Dead;
            playerNetworkEntity?.RpcOnDeath(pKiller?.m_nNetID ?? 0, pKiller == null || pKiller == m_pData);
        }

        /// <summary>Drops the run's data before the room destroys the object.</summary>
        public void OnClearData()
        {
            m_GamePlay?.m_szTargetableObjs.Remove(this);
            m_szReviveBuffDatas.Clear();
            m_szOwnedObj.Clear();
        }
    }
}
