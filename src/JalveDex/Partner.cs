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
        public RougeMgr m_rougeMgr => m_pData?.m_rougeMgr;
        public PartnerCtrl m_pPartnerCtrl;
        public PartnerSkillCtrl m_pPartnerSkillCtrl;
        /// <summary>The weapon system of the other hand's weapon, when the partner holds one.</summary>
        public TrueSync.PlayerWeapon m_pSecWeapon;
        public GameObject m_pModel;
        public float ModeWidth = 0.5f;
        /// <summary>The body's stance: above 0 while the partner can hold its weapons.</summary>
        public int BodyState = 1;
        /// <summary>The skill move (dash, jump) under way, if any.</summary>
        public SkillActionPlayerMove m_pPlayerActionMove;
        /// <summary>The model's gun mount (the weapon's node).</summary>
        public Transform m_pGunGuaDian;
        private readonly Dictionary<SkillKey, SaveSkill> m_szSkillSave = new Dictionary<SkillKey, SaveSkill>();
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
            m_pPartnerCtrl = new PartnerCtrl(this);
            m_pPartnerSkillCtrl = new PartnerSkillCtrl(this);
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
            m_collectionMgr = new CollectionMgr(this, m_playerData?.battleCollecList ?? new Dictionary<int, Battle.Grpc.SSCollectionsInfo>());
            gamePlay.m_szStoreMgr[uid] = m_storeMgr;
            gamePlay.m_szMChestMgr[uid] = m_mChestMgr;
            gamePlay.m_szMoneyMgr[uid] = m_moneyMgr;
            gamePlay.m_szCollectionMgr[uid] = m_collectionMgr;
        }

        void Update()
        {
            m_pData?.m_pRollEnergy.OnUpdate(Time.deltaTime);
        }

        /// <summary>The weapon system of the weapon in hand.</summary>
        public TrueSync.PlayerWeapon m_pWeaponSystem => m_pPlayerWeapon;

        /// <summary>Alive and not in a skill move: the weapon may be reloaded.</summary>
        public bool CanReload => !m_pData.IsDeath() && m_pPlayerActionMove == null;

        /// <summary>0 when the partner may take the action now, else why not (1 dead, 2 in a skill move).</summary>
        public int CanAction(FightAction action)
        {
            if (m_pData.IsDeath()) return 1;
            if (m_pPlayerActionMove != null && action != FightAction.WEAPON_RELOAD) return 2;
            return 0;
        }

        public void BeginPlayerActionMove(SkillActionPlayerMove move)
        {
            m_pPlayerActionMove = move;
        }

        public void EndPlayerActionMove(SkillActionPlayerMove move)
        {
            if (m_pPlayerActionMove == move) m_pPlayerActionMove = null;
        }

        public void SetGunGuaDian(Transform node)
        {
            m_pGunGuaDian = node;
        }

        /// <summary>The hand a weapon kind is held in (0 main); every kind here is held in the main hand.</summary>
        public int GetWeaponTypeIndex(int nWeaponType) => 0;

        /// <summary>A saved skill's charges and cool-down, put back on the skill when it is there.</summary>
        public void SetSkillSaveData(int nSkillId, SaveSkill save)
        {
            var key = new SkillKey(nSkillId, save.saveUniqueID);
            m_szSkillSave[key] = save;
            if (m_pSkillCon == null || !m_pSkillCon.skillsDict.TryGetValue(key, out CPSkillInfo info)) return;
            if (info.m_pChargData != null) info.m_pChargData.m_nChargCount = save.saveSkillCount;
            if (save.saveSkillCD > 0 && m_GamePlay != null)
            {
                info.m_pCDData.SetData(SkillCDData.TimeType.Begin, m_GamePlay.m_time * 1000f + save.saveSkillCD);
            }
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
