/*
 * Turns presses and releases of a partner skill button into casts, charge-up handling or cancels.
 * OnSkillBtnDown runs InitSkillData, which finds the skill in the partner's effect dictionary and
 * loads its show and button-behaviour configs into fields. The press then either casts right away
 * or is only armed. OnSkillBtnUp checks that state again, casts or hands the charge controller's
 * skill and stage to the start callback, and then clears it. Losing app focus or the partner
 * falling cancels an armed press. SpeedCanChangeAP is an attack path whose speed switches once a
 * set time has passed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace JalveDex {

    public class SkillPreHandle : MonoBehaviour {

        /// <summary>
        /// Set by InitSkillData from the show config of the skill found. It keeps its last value
        /// when a lookup fails, and OnUpClearData does not reset it.
        /// </summary>
        public DRCPNPartnerSkillShow PartenrSkillData { get; private set; } = null;

        #region 技能长按选择
        private bool m_bIsSkillButtonClick = false;
        private bool m_bSkillCanelBtnClick = false;
        /// <summary>
        /// Press time read from the owner's m_time clock, not from Unity's Time.
        /// </summary>
        private float m_fStartClickTime = 0.0f;
        private const float m_fLongPressCheckTime = 200.0f;

        /// <summary>
        /// Recomputed from the owner's clock on every read. Before any press the start time is 0,
        /// so this equals the owner's whole clock time.
        /// </summary>
        private float m_fTimeInternal {

            get {
                NPDT m_Team = GamePlay.GetOwner(gameObject);
                return m_Team.m_time - m_fStartClickTime;
            }
        }

        private SkillButtonType m_ButtonClickType;
        private SkillCmdType m_CmdType;


        PartnerSkillType m_nSkillType;
        DRCPNButtonBehaviour m_pBehaviourCfg;
        private Partner m_pPartner;
        private PartnerData m_pPartnerData;
        SkillBase m_pSkillBase;

        DRCPNSkill m_pSkillCfg;

        /// <summary>
        /// Created with the component, initialised with null in Awake and refreshed every frame in
        /// Update.
        /// </summary>
        SkillChargePowerCtrl m_pChargePowerCtrl = new SkillChargePowerCtrl();

        /// <summary>
        /// Both callbacks are stored only by SkillCanDo and stay set after OnUpClearData.
        /// </summary>
        UnityAction<int, int> m_pSkillStartCallBack;
        UnityAction m_pSkillCancelCallBack;

        private void Awake() {
            m_pChargePowerCtrl.InitChargePowerData(null);
        }

        /// <summary>
        /// Once more than 0.2 has passed on the owner's clock, the click type is switched to long
        /// press and SkillLongPress runs each frame after that.
        /// </summary>
        void Update() {
            m_pChargePowerCtrl.RefreshSkillState(GamePlay.GetOwner(gameObject));
            if (m_fTimeInternal > 0.2f) {
                if (m_ButtonClickType != SkillButtonType.ButtonLongPress) {
                    m_ButtonClickType = SkillButtonType.ButtonLongPress;
                }
                SkillLongPress();
            }
        }

        /// <summary>
        /// Cancelling here stops an armed press from staying down while the app has no focus.
        /// </summary>
        void OnApplicationFocus(bool focus) {
            if (focus == false) {
                if (m_bIsSkillButtonClick) {
                    OnSkillCancel();
                }
            }
        }

        public void OnSkillBtnDown(PartnerData partnerData, PartnerSkillType skillType, int skillId) {
            // Must run first, because the checks below read the fields it fills.
            InitSkillData(partnerData, skillType, skillId);

            bool bIsValid = CheckDownSkillIsValid();
            if (!bIsValid) {
                // Not a press skill: armed here, so button-up can cast it.
                m_bIsSkillButtonClick = true;
                return;
            }

            if (!CheckSkillCanDo(partnerData.m_pTargetableObj, skillId)) {
                return;
            }

            PrePareDoSkill(skillId);
        }

        /// <summary>
        /// Returns false when there are no behaviour ids, no behaviour config, or a TouchEnd type.
        /// It also returns false for ButtonLongPress, because that makes the first clause false.
        /// Every other type, LongPressEnd included, returns true.
        /// </summary>
        bool CheckDownSkillIsValid() {
            if (PartenrSkillData.m_szButtonBehaviourId.Length == 0) {
                return false;
            }

            if (m_pBehaviourCfg == null) {
                return false;
            }

            if(m_pBehaviourCfg.m_nButtonType == SkillButtonType.ButtonTouchEnd) {
                return false;
            }

            if (m_pBehaviourCfg.m_nButtonType != SkillButtonType.ButtonLongPress 
                || m_pBehaviourCfg.m_nButtonType == SkillButtonType.ButtonLongPressEnd) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The start time is recorded before the lookup, so the timer restarts even if the skill is
        /// not found. Lookups always use unique id 0.
        /// </summary>
        void InitSkillData(PartnerData partnerData, PartnerSkillType skillType, int skillId) {
            NPDT m_Team = GamePlay.GetOwner(gameObject);
            m_fStartClickTime = m_Team.m_time;
            m_pPartnerData = partnerData;
            m_pPartner = m_pPartnerData.m_pTargetableObj as Partner;

            SkillKey tKey = new SkillKey() { m_nSkillID = skillId, m_nUniqueID = 0 };
            m_pPartnerData.skillEffectDict.TryGetValue(tKey, out m_pSkillBase);
            m_nSkillType = skillType;
            if (m_pSkillBase == null) {
                Fun.LNErr(string.Format("获取技能数据出错，技能ID为{0}", skillId));
                return;
            }
            PartenrSkillData = DRCPNPartnerSkillShow.GetConfig(m_pSkillBase.SkillCfgData.Id);
            
            m_pSkillCfg = m_pSkillBase.SkillCfgData;

            m_CmdType = m_pSkillCfg.m_nCmdType;
            ReadBehaviourCfg();
        }

        /// <summary>
        /// Fires the SkillCheckCanDo fight event before asking the target's skill controller, so
        /// listeners run before its answer decides the result.
        /// </summary>
        bool CheckSkillCanDo(TargetableObj pData,int skillId) {
            if (PartenrSkillData.n_nTargetId > 0) {
                SkillAimContext aimContext = SkillAimContext.FromTargetableObj(m_pPartner, true);
                List<TargetableObj> pList = SkillActionPoolMgr.OnGetActionTargetInfo(m_pPartner, m_pSkillBase, null, 0,  PartenrSkillData.n_nTargetId, null, aimContext);
            }

            CPSkillInfo pCPSkillInfo = pData.m_pSkillCon.GetSkillData(skillId);
            FightEventHelper.ExecuteSkillEvent(FightEventHelper.FightEventFormType.SkillCheckCanDo, pData.m_TargetableObjectData, pCPSkillInfo);
            return pData.m_pSkillCon.CheckSkillCanDo(skillId, true, 0, false);
        }

        /// <summary>
        /// Only the first behaviour id is used, and a negative id means none. When the id is not in
        /// the dictionary, TryGetValue sets the config to null.
        /// </summary>
        void ReadBehaviourCfg() {
            if (PartenrSkillData.m_szButtonBehaviourId.Length == 0) {
                return;
            }
            int nBehaviourCfgId = PartenrSkillData.m_szButtonBehaviourId[0];
            if (nBehaviourCfgId < 0) {
                return;
            }
            DRCPNButtonBehaviour.m_szDict.TryGetValue(nBehaviourCfgId, out m_pBehaviourCfg);
        }

        /// <summary>
        /// The release check runs before anything is cleared, because OnUpClearData resets the
        /// flags and config it reads.
        /// </summary>
        public void OnSkillBtnUp(PartnerData partnerData, PartnerSkillType skillType, int skillId) {
            bool bIsValid = CheckSkillUpIsValid(skillType, skillId);

            switch(m_CmdType) {
                case SkillCmdType.ChargeEnergy:
                    break;
                case SkillCmdType.ChargePower:
                    // A ChargePower release that fails the check still fires the start callback,
                    // using the skill id and stage the charge controller has reached.
                    if (!bIsValid) {
                        OnSkillEnd();
                        ToDoSkill(m_pChargePowerCtrl.GetSkillId(), m_pChargePowerCtrl.GetSkillStage());
                        OnUpClearData();
                        if (m_pPartnerData != null) {
                            SynEventHandler.UnregisterEvent<FightEventParamObj>(m_pPartnerData, FightEventHelper.GetEventName(EventType.ActorFall), OnPartnerFall);
                        }
                        m_pChargePowerCtrl.OnBtnUp();

                        return;
                    }
                    break;
            }

            
            // An invalid release of any other type returns here without clearing state or
            // releasing the charge controller.
            if (!bIsValid) {
                return;
            }
            if (CheckSkillCanDo(partnerData.m_pTargetableObj, skillId)) {
                PrePareDoSkill(skillId);
            }
            // Unregistering comes before OnUpClearData, which sets m_pPartnerData to null.
            if (m_pPartnerData != null) {
                SynEventHandler.UnregisterEvent<FightEventParamObj>(m_pPartnerData, FightEventHelper.GetEventName(EventType.ActorFall), OnPartnerFall);
            }
            OnUpClearData();
            m_pChargePowerCtrl.OnBtnUp();
        }

        void PrePareDoSkill(int skillId) {
            if (m_pPartner == null) return;
            m_pPartner.SkillDo(skillId);
        }

        /// <summary>
        /// Both ids default to -1 when the cast does not come from a charge.
        /// </summary>
        void ToDoSkill(int skillId = -1, int stageId = -1) {
            m_pSkillStartCallBack?.Invoke(skillId, stageId);
        }

        /// <summary>
        /// Stores the callbacks and reloads the behaviour config before deciding, so OnSkillCanDo
        /// sees the current config.
        /// </summary>
        void SkillCanDo(Vector3 targetPos, UnityAction<int, int> skillStart, UnityAction cancelEvent) {
            m_pSkillStartCallBack = skillStart;
            m_pSkillCancelCallBack = cancelEvent;
            ReadBehaviourCfg();
            OnSkillCanDo(targetPos, skillStart, cancelEvent);
        }

        /// <summary>
        /// Charge types skip the first check but meet the same check below, so any command type
        /// casts at once when the press check passes. Otherwise the press is armed, a fall listener
        /// is registered and the charge controller begins with the skill id.
        /// </summary>
        void OnSkillCanDo(Vector3 targetPos, UnityAction<int, int> skillStart, UnityAction cancelEvent) {
            if (m_pSkillCfg == null) {
                return;
            }
            switch(m_pSkillCfg.m_nCmdType) {
                case SkillCmdType.ChargeEnergy:
                    break;
                case SkillCmdType.ChargePower://技能蓄力
                    break;
                default:
                    if (CheckDownSkillIsValid()) {
                        ToDoSkill();
                        return;
                    }
                    break;
            }
            if (CheckDownSkillIsValid()) {
                ToDoSkill();
                return;
            }

            m_bIsSkillButtonClick = true;
            SynEventHandler.RegisterEvent<FightEventParamObj>(m_pPartnerData, FightEventHelper.GetEventName(EventType.ActorFall), OnPartnerFall);
            m_pChargePowerCtrl.OnBtnDown(m_pSkillBase.m_nSkillId, m_pPartner);
        }

        /// <summary>
        /// Fires the cancel callback and stops the charge controller before clearing. OnUpClearData
        /// resets the cancel flag again within this same call.
        /// </summary>
        public void OnSkillCancel() {
            m_bSkillCanelBtnClick = true;
            m_pSkillCancelCallBack?.Invoke();
            m_pChargePowerCtrl.OnSkillCancel();
            OnUpClearData();
        }


        /// <summary>
        /// The checks run in order. With no behaviour config the release is always valid. After
        /// that, a cancel, an unarmed press, no skill config, a pointer off screen, no behaviour
        /// ids or a ButtonTouch type each make it invalid.
        /// </summary>
        bool CheckSkillUpIsValid(PartnerSkillType skillType, int skillId) {
            if (m_pBehaviourCfg == null) {
                return true;
            }
            if (m_bSkillCanelBtnClick) {
                return false;
            }
            if (!m_bIsSkillButtonClick) {
                return false;
            }

            if (m_pSkillCfg == null) {
                return false;
            }


            if (!CheckMouseIsInScreen()) {
                return false;
            }

            if (PartenrSkillData.m_szButtonBehaviourId.Length == 0) {
                return false;
            }

            if (m_pBehaviourCfg.m_nButtonType == SkillButtonType.ButtonTouch) {
                return false;
            }

            return true;
        }

        void OnSkillEnd() {

        }

        /// <summary>
        /// Resets the flags and the partner, skill-config and behaviour references. The skill base,
        /// show data, skill type, callbacks and start time are left as they are.
        /// </summary>
        void OnUpClearData() {
            m_bSkillCanelBtnClick = false;
            m_pPartnerData = null;
            m_pPartner = null;
            m_pSkillCfg = null;
            m_bIsSkillButtonClick = false;
            m_pBehaviourCfg = null;
        }



        public void OnSkillPreCancel() {
        }

        public void OnSkillQuitCancel() {
        }

        private void SkillLongPress() {
            NPDT Team = GamePlay.GetOwner(gameObject);      
            float ButtonLongPressTime = Team.m_time - m_fStartClickTime;
        }


        /// <summary>
        /// Compares the pointer only against the screen width and height.
        /// </summary>
        bool CheckMouseIsInScreen() {
            return Input.mousePosition.x < Screen.width && Input.mousePosition.y < Screen.height;
        }

        /// <summary>
        /// Reacts only while a press is armed. The listener is registered in OnSkillCanDo.
        /// </summary>
        void OnPartnerFall(FightEventParamObj obj) {
            if (m_bIsSkillButtonClick) {
                OnSkillCancel();
            }   
        }
        #endregion
    }

}

namespace JalveDex {
    /// <summary>
    /// Stores a switch time, a second speed and two callbacks on top of AttackPath's own movement.
    /// </summary>
    public class SpeedCanChangeAP : AttackPath {
        /// <summary>
        /// A negative value turns the speed change off.
        /// </summary>
        float m_fSNSpeedSec = -1.0f;
        float m_fNewSpeed = 10.0f;
        ChangeSpeed m_pChangeSpeedCB = null;
        Action m_pEndToTagCB = null;

        /// <summary>
        /// Example with a switch time of 1.5, a base speed of 5 and a new speed of 10: at an
        /// m_fCTime of 1.0 the speed is 5, and at 2.0 it is 10.
        /// </summary>
        protected override float CurSpeed {
            get {
                if (m_fSNSpeedSec < 0.0f) {
                    return m_fSpeed;
                }
                return m_fCTime > m_fSNSpeedSec ? m_fNewSpeed : m_fSpeed;
            }
        }

        protected override void Start() {
            base.Start();
            m_bGenNext = true;
            m_fHight = 0;
        }

        /// <summary>
        /// Meant to be called before the path runs, since CurSpeed and Update read these fields on
        /// every frame.
        /// </summary>
        public void SetChangeSpeed(float fSChangTime, float fNewSpeed, ChangeSpeed pCCB, Action pEndCB) {
            m_fSNSpeedSec = fSChangTime;
            m_fNewSpeed = fNewSpeed;
            m_pChangeSpeedCB = pCCB;
            m_pEndToTagCB = pEndCB;
        }

        /// <summary>
        /// Fires the speed-change callback only on the frame where m_fCTime crosses the switch
        /// time, treating m_fCTime minus deltaTime as the previous frame. With a switch time of
        /// 1.5, a deltaTime of 0.1 and an m_fCTime of 1.55, it fires because 1.45 &lt; 1.5 ≤ 1.55,
        /// and it does not fire again at 1.65. A switch time of 0 changes the speed from the start
        /// but never fires this callback.
        /// </summary>
        protected override void Update() {
            base.Update();
            if (m_fSNSpeedSec > 0.0f && m_pChangeSpeedCB != null) {
                if (m_fCTime - Time.deltaTime < m_fSNSpeedSec && m_fCTime >= m_fSNSpeedSec) {
                    m_pChangeSpeedCB(transform.position);
                }
            }

        }

        /// <summary>
        /// The end callback runs after the base class has finished its own end handling.
        /// </summary>
        protected override void TailToEndPoint() {
            base.TailToEndPoint();
            m_pEndToTagCB?.Invoke();
        }
    }
}
