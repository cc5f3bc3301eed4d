/*
 * Window for choosing active skills. The top row holds four equip slots (fire, soil, water, wood),
 * and the scroll area lists every skill as UIActiveSkillItem tiles grouped by type. Clicking a
 * slot records placeIndex. An "EquipActiveSkill" event from ActiveSkillModel then stores the sent
 * unit in that slot and redraws the top row, while an "UpdateView" event clears and rebuilds both
 * areas. Refresh and Hide also toggle the top view through PlayerModel, and Hide destroys the
 * listed tiles.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class UIActiveSkillsViewWindow : UIWindowBase
    {
        private RectTransform _top;
        private RectTransform _curActiveSkills;

        private Button _fire;
        private Button _soil;
        private Button _water;
        private Button _wood;

        private RectTransform _middle;
        private RectTransform _content;
        private RectTransform _items;

        /// <summary>
        /// Skills grouped by type; the dictionary is recreated before each fill of the list.
        /// </summary>
        private Dictionary<ActiveSkillType, List<ActiveSkillUnit>> skillDic;
        /// <summary>
        /// Selected slot, from 0 to 3. It is kept across refreshes, so reopening the window
        /// reselects the last slot.
        /// </summary>
        private int placeIndex = 0;

        public UIActiveSkillsViewWindow()
        {
            _uiName = "uiActiveSkillsView";
        }

        protected override void ParseComponent()
        {
            _top = Find<RectTransform>("root/top");
            _curActiveSkills = Find<RectTransform>("root/top/curActiveSkills");

            _fire = Find<Button>("root/top/curActiveSkills/fire");
            _soil = Find<Button>("root/top/curActiveSkills/soil");
            _water = Find<Button>("root/top/curActiveSkills/water");
            _wood = Find<Button>("root/top/curActiveSkills/wood");

            _middle = Find<RectTransform>("root/middle");
            _content = Find<RectTransform>("root/middle/Scroll View/Viewport/Content");
            _items = Find<RectTransform>("root/middle/Scroll View/Viewport/Content/Items");
        }

        protected override void InitWindowParam()
        {
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_fire, () => OnClickSelectPlace(0));
            ListenButton(_soil, () => OnClickSelectPlace(1));
            ListenButton(_water, () => OnClickSelectPlace(2));
            ListenButton(_wood, () =>
            {
                OnClickSelectPlace(3);
                // Selecting the fourth slot also triggers the SkillClick guide check.
                GuideModel.Instance.CheckGuide(GuideId.SkillClick);
            });
            _top.AdapterFullScreen();
            _middle.AdapterFullScreen();
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            ActiveSkillModel.Instance.AddEventListener("EquipActiveSkill", EquipActiveSkill);
            ActiveSkillModel.Instance.AddEventListener("UpdateView", UpdateView);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            ActiveSkillModel.Instance.RemoveEventListener("EquipActiveSkill", EquipActiveSkill);
            ActiveSkillModel.Instance.RemoveEventListener("UpdateView", UpdateView);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // Rebuilt on every refresh and model update, since UpdateActiveSkill adds to it without
            // clearing.
            skillDic = new Dictionary<ActiveSkillType, List<ActiveSkillUnit>>();
            PlayerModel.Instance.ChangeTopViewVisible(true, true);

            // Restores the highlight for the slot chosen last time.
            OnClickSelectPlace(placeIndex);
            UpdateView();
            GuideModel.Instance.CheckGuide(GuideId.SkillSelect);
        }

        private void UpdateView()
        {
            UpdateCurActiveSkill();
            UpdateActiveSkill();
        }

        /// <summary>
        /// Event-driven rebuild. Unlike the Refresh path, it destroys the existing list tiles
        /// first.
        /// </summary>
        private void UpdateView(BaseEvent @event)
        {
            Clean();
            skillDic = new Dictionary<ActiveSkillType, List<ActiveSkillUnit>>();
            UpdateCurActiveSkill();
            UpdateActiveSkill();
        }

        /// <summary>
        /// Redraws the equip slots in three steps. It destroys the first tile under each slot's
        /// "item" node, adds a tile for each non-null equipped skill (up to the slot count), and
        /// then sets each slot's red point.
        /// </summary>
        private async void UpdateCurActiveSkill()
        {
            for (var i = 0; i < _curActiveSkills.childCount; i++)
            {
                if (_curActiveSkills.GetChild(i).Find("item").childCount < 1) continue;
                UnityEngine.Object.Destroy(_curActiveSkills.GetChild(i).Find("item").GetChild(0).gameObject);
            }

            var curSkill = ActiveSkillModel.Instance.GetCurActiveSkill();
            for (var i = 0; i < curSkill.Length && i < _curActiveSkills.childCount; i++)
            {
                if (curSkill[i] != null)
                {
                    var skill = await UIActiveSkillItem.AddToParent(_curActiveSkills.GetChild(i).Find("item")
                        .GetComponent<RectTransform>());
                    skill.Show(curSkill[i]);
                    // Equipped tiles are display-only: clicks are disabled, the red point is
                    // hidden, and the tile is moved to sibling index 0 of the slot's item node.
                    skill.Btn.enabled = false;
                    skill.RedPoint.GetComponent<Image>().enabled = false;
                    skill.RectTransform.SetSiblingIndex(0);
                }
            }

            // 红点
            for (var i = 0; i < _curActiveSkills.childCount; i++)
            {
                // A slot shows its red point only when its item node is empty and the model
                // reports an equip red point.
                var isShowRed = _curActiveSkills.GetChild(i).Find("item").childCount < 1 &&
                                ActiveSkillModel.Instance.CheckEquipSkillRedPoint();
                _curActiveSkills.GetChild(i).Find("redPoint").gameObject.SetActive(isShowRed);
            }
        }

        /// <summary>
        /// Groups all skill ids into skillDic by type, then lays out tiles row by row, adding the
        /// i-th skill of each type in the dictionary's order. The number of rows is
        /// allSkillId.Count / 4, so each type's list must hold at least that many entries.
        /// </summary>
        private async void UpdateActiveSkill()
        {
            var allSkillId = ActiveSkillModel.Instance.GetAllActiveSkill();
            for (var i = 0; i < allSkillId.Count; i++)
            {
                var type = ActiveSkillModel.Instance.GetType(allSkillId[i]);
                var level = ActiveSkillModel.Instance.GetLevel(allSkillId[i]);

                var activeSkillUnit = new ActiveSkillUnit(allSkillId[i], type, level);
                if (skillDic.ContainsKey(type))
                {
                    skillDic[type].Add(activeSkillUnit);
                }
                else
                {
                    var skillList = new List<ActiveSkillUnit>();
                    skillList.Add(activeSkillUnit);
                    skillDic.Add(type, skillList);
                }
            }

            // Integer division: for example, 14 skills give 3 rows.
            for (var i = 0; i < allSkillId.Count / 4; i++)
            {
                foreach (var s in skillDic)
                {
                    var skill = await UIActiveSkillItem.AddToParent(_items);
                    skill.Show(s.Value[i]);
                    skill.Btn.enabled = true;
                }
            }

            var row = allSkillId.Count / 4;
            // Content height starts at 1292.2 for three rows, adds 245 per extra row, and adds 130
            // once there are more than three rows. For example, 5 rows give 1292.2 + 490 + 130 =
            // 1912.2. Fewer rows go below 1292.2, but the Max with the viewport height keeps the
            // content at least as tall as the viewport.
            var offset = row - 3 > 0 ? 130: 0;
            var height = 1292.2f + 245 * (row - 3) + offset;
            height = Mathf.Max(height, _content.parent.GetComponent<RectTransform>().rect.height);
            _content.sizeDelta = new Vector2(_content.sizeDelta.x, height);
        }

        private void EquipActiveSkill(BaseEvent eEvent)
        {
            var activeSkillUnit = (ActiveSkillUnit)eEvent.EventObj;
            // Equips the sent unit into the currently selected slot, then redraws only the top
            // row.
            ActiveSkillModel.Instance.SetCurActiveSkill(placeIndex, activeSkillUnit);
            UpdateCurActiveSkill();
        }

        private void OnClickSelectPlace(int index)
        {
            // Only the clicked slot's selectImage stays active.
            _fire.transform.Find("selectImage").gameObject.SetActive(index == 0);
            _soil.transform.Find("selectImage").gameObject.SetActive(index == 1);
            _water.transform.Find("selectImage").gameObject.SetActive(index == 2);
            _wood.transform.Find("selectImage").gameObject.SetActive(index == 3);
            placeIndex = index;
        }

        private void Clean()
        {
            for (var i = _items.childCount - 1; i >= 0; i--)
            {
                UnityEngine.Object.Destroy(_items.GetChild(i).gameObject);
            }
        }

        public override void Hide()
        {
            base.Hide();
            Clean();
            PlayerModel.Instance.ChangeTopViewVisible(true, false);
        }
    }
}
