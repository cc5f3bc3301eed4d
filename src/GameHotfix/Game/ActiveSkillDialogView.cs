/*
 * Shows a popup for one active skill, taking the ActiveSkillUnit passed to Refresh as the state
 * that every other method reads. UpdateView rebuilds the whole dialog from the skill config tables
 * and the player's saved level for that skill. SetTypeName and SetBtn fill in the element label
 * and the learn, upgrade and equip buttons. Learn and upgrade clicks go through ActiveSkillModel.
 * On success the dialog redraws itself in place and dispatches UpdateView and RED_DOT_ActiveSkill
 * so other views refresh; on failure ShowTips picks a message. The widget fields cached in
 * ParseComponent must be set before any handler or refresh runs, since none of them look widgets
 * up again.
 */
using System;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;
using GameHotfix.Framework;
using DG.Tweening;
using Cysharp.Threading.Tasks;

namespace GameHotfix.Game
{
    /// <summary>
    /// Popup for one active skill: it shows the skill's stats and lets the player learn, upgrade or
    /// equip it.
    /// </summary>
    public class ActiveSkillDialogView : AlertDialogView
    {

        private RectTransform _icon;
        private Text _uiSkillName;
        private Image _uiAttributeIcon;
        private Button _uiBtnClose;

        private Text _uiDescribeText;
        private Text _levelText;

        private RectTransform _attr;
        private Text _uiAttrText1;
        private Text _uiAttrText2;
        private Text _uiAttrText3;

        private Text _typeName;
        private Text _describe;

        private Button _btnUpgrede;
        private RectTransform _upgredeCost;

        private Button _btnEquip;
        private Button _btnEcp;
        private Button _btnLearn;
        private RectTransform _learnCost;
        private ActiveSkillUnit _activeSkill;
        public ActiveSkillDialogView() : base("uiActiveSkillDialog")
        {
        }

        protected override void ParseComponent()
        {
            // These paths must match the dialog's hierarchy under root. All later code uses only
            // these cached references.
            _icon = Find<RectTransform>("root/Top/icon");
            _uiSkillName = Find<Text>("root/Top/skillName/uiSkillName");
            _uiAttributeIcon = Find<Image>("root/Top/skillName/uiAttributeIcon");
            _uiBtnClose = Find<Button>("root/Top/uiBtnClose");
            _uiDescribeText = Find<Text>("root/Top/uiDescribe/uiDescribeText");
            _levelText = Find<Text>("root/Top/level/levelText");

            _attr = Find<RectTransform>("root/attr");
            _uiAttrText1 = Find<Text>("root/attr/uiAttrText1");
            _uiAttrText2 = Find<Text>("root/attr/uiAttrText2");
            _uiAttrText3 = Find<Text>("root/attr/uiAttrText3");

            _typeName = Find<Text>("root/attr/typeName");
            _describe = Find<Text>("root/attr/describe");

            _btnUpgrede = Find<Button>("root/btnUpgrede");
            _upgredeCost = Find<RectTransform>("root/btnUpgrede/upgredeCost");

            _btnEquip = Find<Button>("root/btnEquip");
            // _btnEcp gets no click listener, and SetBtn keeps it hidden.
            _btnEcp = Find<Button>("root/btnEcp");
            _btnLearn = Find<Button>("root/btnLearn");
            _learnCost = Find<RectTransform>("root/btnLearn/learnCost");
        }

        protected override void RegisterEvent()
        {
            // The base registrations are kept, then four buttons are wired to this view's
            // handlers.
            base.RegisterEvent();
            ListenButton(_uiBtnClose, OnClickBtnClose);
            ListenButton(_btnEquip, OnClickEquip);
            ListenButton(_btnLearn, OnClickBtnLearn);
            ListenButton(_btnUpgrede, OnClickBtnUpgrade);

        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
        }

        private void OnDismantleEquip(BaseEvent a)
        {
            DoCloseAlert();
        }

        protected override void Refresh(params object[] arg)
        {
            // arg[0] must be an ActiveSkillUnit, or the cast throws. UpdateView is async void, so
            // the guide check below can run before its icon and sprite loads finish.
            _activeSkill = (ActiveSkillUnit)arg[0];
            UpdateView();
            GuideModel.Instance.CheckGuide(GuideId.SkillGet);
            
        }

        private async void UpdateView()
        {
            // Name, ability text and attribute icon come from the skill definition for this ID.
            var skillDef = SkillConfig.Get(_activeSkill.ID);

            _uiSkillName.text = LocationManager.GetLanguage(skillDef.Name)??"";
            // Clears the icon left by a previous refresh, for example the redraw after learning,
            // so icons don't stack. Only the first child is removed, and Destroy takes effect at
            // the end of the frame.
            if (_icon.childCount > 0) UnityEngine.Object.Destroy(_icon.GetChild(0).gameObject);
            var icon = await AddToParent<UIActiveSkillItem>(ResPathUtils.GetUIPrefab("uiActiveSkillItem"), _icon);
            icon.Show(_activeSkill);
            // The embedded item is display only: its button is disabled, its level badge and red
            // dot are hidden, and it is scaled to 70%.
            icon.Btn.enabled=false;
            icon.LevelText.parent.gameObject.SetActive(false); 
            icon.RedPoint.GetComponent<Image>().enabled = false;
            icon.RectTransform.localScale = Vector3.one*0.7f;

            // The sprite key comes from GetAttrIconName, which is empty for a type outside its
            // four cases.
            _uiAttributeIcon.sprite = await LocationManager.LoadLocationSprite(GetAttrIconName());

            // GetLevel returns the saved level capped at 5, or 1 when the skill is not learned
            // yet.
            int level = ActiveSkillModel.Instance.GetLevel(_activeSkill.ID);

            _levelText.text = "Lv."+level.ToString();
            // Level rows are keyed as skillID*100+level. For example, skill 80012 at level 3 uses
            // 8001203. If that row is missing, the max-level row 80012*100+5 = 8001205 is used
            // instead.
            int skillLevelID = ActiveSkillModel.Instance.GetSkillLevelID(_activeSkill.ID);
            if (SkillLevelConfig.Get(skillLevelID) == null)
                skillLevelID = _activeSkill.ID*100+ ActiveSkillModel.MAXLEVEL;

            _uiDescribeText.text = LocationManager.GetLanguage(skillDef.SkillAbility);
            _describe.text = LocationManager.GetLanguage(SkillLevelConfig.Get(skillLevelID).Description);

           
            // At MAXLEVEL the next row ID is -1, so no lookup matches. Otherwise the next level's
            // row is skillLevelID+1. Only when that row exists do the damage and cooldown lines
            // get a " > next value" suffix in the highlight colour; otherwise the suffixes stay
            // empty.
            int upSkillLeveID = level >= ActiveSkillModel.MAXLEVEL ? -1 : skillLevelID + 1;
            string newDamageStr = "";
            string newCD = "";
            // Localized suffix written after each cooldown value, both current and next.
            string sStr = LocationManager.GetLanguage(4730);
            if (SkillLevelConfig.Get(upSkillLeveID) != null)
            {
                newDamageStr = string.Format("<color=#eeb02dff> > {0}</color>", SkillLevelConfig.Get(upSkillLeveID).Damage);
                newCD = string.Format("<color=#eeb02dff> > {0}{1}</color>", SkillLevelConfig.Get(upSkillLeveID).SkillCD,sStr);
            }
            string attackStr = LocationManager.GetLanguage(3402);
            // Damage line: the localized label, then the attack word and the " x" multiplier in
            // green, then the next-level suffix.
            _uiAttrText1.text = string.Format("{0}："+ "{1}<color=#008000ff> x" + "{2}</color>", LocationManager.GetLanguage(4547), attackStr, SkillLevelConfig.Get(skillLevelID).Damage) + newDamageStr;
            _uiAttrText2.text = string.Format("{0}: <color=#008000ff>" + "{1}{2}</color>", LocationManager.GetLanguage(4548), SkillLevelConfig.Get(skillLevelID).SkillCD,sStr) +newCD;
            
            float raduis = SkillLevelConfig.Get(skillLevelID).Radius;
            float width = SkillLevelConfig.Get(skillLevelID).Width;
            float height = SkillLevelConfig.Get(skillLevelID).Height;
            string rangeStr = "";
            string riceStr = LocationManager.GetLanguage(4557);
            string raduisStr = LocationManager.GetLanguage(4556);
            // A positive radius shows the radius label, the value and the unit text. Otherwise the
            // area is shown as width and height, each followed by the same unit: width 2 and
            // height 3 give "2<unit>*3<unit>".
            if (raduis > 0)
            {
                rangeStr = string.Format("{0}{1}{2}",raduisStr,raduis,riceStr);
            }
            else
            {
                rangeStr = string.Format("{0}{1}*{2}{3}", width, riceStr, height,riceStr);
            }

            _uiAttrText3.text = LocationManager.GetLanguage(4549) + ": <color=#008000ff>" + rangeStr + "</color>";


            // These run after both awaits above, so they only happen once the icon and sprite have
            // loaded.
            SetTypeName();
            SetBtn();

        }

        /// <summary>
        /// Learned skills show upgrade and equip; unlearned ones show learn. A cost is shown in red
        /// when the player holds less than it. Cost texts are found on hidden buttons too: right after learning,
        /// the upgrade button is still hidden while its costs are written.
        /// </summary>
        private void SetBtn()
        {
            // Unlocked here means the skill ID is in the saved learned list, not that its
            // requirements are met.
            bool isUnLock = ActiveSkillModel.Instance.IsUnLock(_activeSkill.ID);

            // needs[0] is the talent skill item count and needs[1] the gold. Both are 0 when the
            // talent row is missing or has NextId 0.
            int[] needs = ActiveSkillModel.Instance.GetCost(_activeSkill);
            if (isUnLock)
            {
                // A zero cost hides its entry, so a gold-only step shows only the coin cost.
                _upgredeCost.Find("srollCost").gameObject.SetActive(needs[0] > 0);
                _upgredeCost.Find("coinCost").gameObject.SetActive(needs[1] > 0);
                _upgredeCost.Find("srollCost").GetComponentInChildren<Text>(true).text = needs[0].ToString()??"";
                _upgredeCost.Find("coinCost").GetComponentInChildren<Text>(true).text = needs[1].ToString()??"";
                var color = needs[0] > ItemModel.GetItemNum((int)ItemID.TalentSkill)
                    ? UnityEngine.Color.red
                    : UnityEngine.Color.white;
                _upgredeCost.Find("srollCost").GetComponentInChildren<Text>(true).color = color;

                color = needs[1] > ItemModel.GetItemNum((int)ItemID.Gold)
                    ? UnityEngine.Color.red
                    : UnityEngine.Color.white;
                _upgredeCost.Find("coinCost").GetComponentInChildren<Text>(true).color = color;

                // Both costs being zero means there is no further step. The cost panel and the
                // normal label are hidden and levelLimitText is shown instead.
                if (needs[0] == 0 && needs[1] == 0)
                {
                    _upgredeCost.gameObject.SetActive(false);
                    _btnUpgrede.transform.Find("Text").gameObject.SetActive(false);
                    _btnUpgrede.transform.Find("levelLimitText").gameObject.SetActive(true);
                }
                else
                {
                    _upgredeCost.gameObject.SetActive(true);
                    _btnUpgrede.transform.Find("Text").gameObject.SetActive(true);
                    _btnUpgrede.transform.Find("levelLimitText").gameObject.SetActive(false);
                }
                
            }
            else
            {
                _learnCost.Find("srollCost").gameObject.SetActive(needs[0] > 0);
                _learnCost.Find("coinCost").gameObject.SetActive(needs[1] > 0);
                _learnCost.Find("srollCost").GetComponentInChildren<Text>(true).text = needs[0].ToString() ?? "";
                _learnCost.Find("coinCost").GetComponentInChildren<Text>(true).text = needs[1].ToString() ?? "";
                var color = needs[0] > ItemModel.GetItemNum((int)ItemID.TalentSkill)
                    ? UnityEngine.Color.red
                    : UnityEngine.Color.white;
                _learnCost.Find("srollCost").GetComponentInChildren<Text>(true).color = color;

                color = needs[1] > ItemModel.GetItemNum((int)ItemID.Gold)
                    ? UnityEngine.Color.red
                    : UnityEngine.Color.white;
                _learnCost.Find("coinCost").GetComponentInChildren<Text>(true).color = color;
            }
            _btnEquip.gameObject.SetActive(isUnLock);
            _btnEcp.gameObject.SetActive(false);
            
            // Exactly one of upgrade and learn is visible; equip follows upgrade.
            _btnUpgrede.gameObject.SetActive(isUnLock);
            _btnLearn.gameObject.SetActive(!isUnLock);
        }

        private void OnClickEquip()
        {
            // This view does not change the saved slots itself. It only dispatches
            // EquipActiveSkill with the unit and then closes.
            ActiveSkillModel.Instance.DispatchEvent("EquipActiveSkill", _activeSkill);
            PlayerModel.Instance.DispatchEvent("RED_DOT_ActiveSkill", null);
            this.CloseAlert();
            GuideModel.Instance.CheckGuide(GuideId.SkillTips);
        }

        private void OnClickBtnLearn()
        {
            // On success the view redraws in place, so the learn button gives way to upgrade and
            // equip. Events refresh other views and red dots.
            if (ActiveSkillModel.Instance.LearSkill(_activeSkill))
            {
                UpdateView();
                ActiveSkillModel.Instance.DispatchEvent("UpdateView",null);
                PlayerModel.Instance.DispatchEvent("RED_DOT_ActiveSkill", null);
                GuideModel.Instance.CheckGuide(GuideId.SkillEquip);
            }
            else
            {
                // The model's checks failed, so the player gets a tip instead of any change.
                ShowTips();
            }
        }

        private void OnClickBtnUpgrade()
        {
            // A successful upgrade raises the saved level, so the redraw shows the next level's
            // rows and costs.
            if (ActiveSkillModel.Instance.Upgrade(_activeSkill))
            {
                UpdateView();
                ActiveSkillModel.Instance.DispatchEvent("UpdateView", null);
                PlayerModel.Instance.DispatchEvent("RED_DOT_ActiveSkill", null);
            }
            else
            {
                ShowTips();
            }
        }

        private void ShowTips()
        {
            // Picks between two tip texts by whether the current talent row has NextId 0, the same
            // test GetCost uses for "nothing left to pay for".
            int upgradeID = ActiveSkillModel.Instance.GetUpGradeID(_activeSkill);
            if (SkillTalentConfig.Get(upgradeID).NextId == 0)
            {
                UITipView.AddTips(1109);
            }
            else
            {
                UITipView.AddTips(1015);
            }
        }

        private void OnClickBtnClose()
        {
            CloseAlert();
        }

        /// <summary>
        /// Maps the element type to the key of the localized attribute sprite; any other type gives
        /// an empty key.
        /// </summary>
        private string GetAttrIconName()
        {
            string str = "";
            switch (_activeSkill.Type)
            {
                case ActiveSkillType.Fire:
                    str = "fire";
                    break;
                case ActiveSkillType.Soil:
                    str = "soil";
                    break;
                case ActiveSkillType.Water:
                    str = "water";
                    break;
                case ActiveSkillType.Wood:
                    str = "wood";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Colours and names the element. A type outside the four cases gives empty text in white.
        /// </summary>
        private void SetTypeName()
        {
            Color color=Color.white;
            string str = "";
            switch (_activeSkill.Type)
            {
                case ActiveSkillType.Fire:
                    color = new Color(0.87f, 0.39f, 0.16f);
                    str = LocationManager.GetLanguage(4550);
                    break;
                case ActiveSkillType.Soil:
                    color = new Color(0.7f, 0.5f, 0.2f);
                    str = LocationManager.GetLanguage(4551);
                    break;
                case ActiveSkillType.Water:
                    color = new Color(0.62f, 0.87f, 0.98f);
                    str = LocationManager.GetLanguage(4552);
                    break;
                case ActiveSkillType.Wood:
                    color = new Color(0.52f, 0.66f, 0.38f);
                    str = LocationManager.GetLanguage(4553);
                    break;
            }
            _typeName.text = str;
            _typeName.color = color;
        }

    }
}
