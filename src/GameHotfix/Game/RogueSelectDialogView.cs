/*
 * Skill-choice dialog opened during battle. Refresh pauses the battle, builds one RogueSelectItem
 * card under the select panel for each rogue offered by RogueModel.GetSelectRogues, tracks the
 * offer and runs the rogue tips guide. The dialog closes itself when RogueModel raises
 * "RogueSelect"; on close, unless BattleModel.CheckLevelUp returns true, the battle's rogue phase
 * is ended and the hand tips guide runs. UpdateRogues fills the hand, weapon or active slot icons
 * for one rogue type.
 */
using System;
using System.Collections.Generic;
using GameInit.Framework;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace GameHotfix.Game
{
    public class RogueSelectDialogView : AlertDialogView
    {
        private Image _hand1;
        private Image _hand2;
        private Image _hand3;
        private Image _weapon1;
        private Image _weapon2;
        private Image _weapon3;
        private Image _weapon4;
        private Image _weapon5;
        private Image _active1;
        private Image _active2;
        private Image _active3;
        private Image _active4;
        private Image _active5;
        /// <summary>
        /// Template card; UpdateView instantiates copies of its display object, one per offered
        /// rogue.
        /// </summary>
        private RogueSelectItem _rogueSelectItem;
        private RectTransform _selectPanel;
        
        private List<RogueSelectItem> _items = new List<RogueSelectItem>();
        public RogueSelectDialogView() : base("uiRogueSelectDialog")
        {
        }

        protected override void ParseComponent()
        {
            _hand1 = Find<Image>("content/rogues/hand/1/hand1");
            _hand2 = Find<Image>("content/rogues/hand/2/hand2");
            _hand3 = Find<Image>("content/rogues/hand/3/hand3");
            _weapon1 = Find<Image>("content/rogues/weapon/1/weapon1");
            _weapon2 = Find<Image>("content/rogues/weapon/2/weapon2");
            _weapon3 = Find<Image>("content/rogues/weapon/3/weapon3");
            _weapon4 = Find<Image>("content/rogues/weapon/4/weapon4");
            _weapon5 = Find<Image>("content/rogues/weapon/5/weapon5");
            _active1 = Find<Image>("content/rogues/active/1/active1");
            _active2 = Find<Image>("content/rogues/active/2/active2");
            _active3 = Find<Image>("content/rogues/active/3/active3");
            _active4 = Find<Image>("content/rogues/active/4/active4");
            _active5 = Find<Image>("content/rogues/active/5/active5");
            _rogueSelectItem = new RogueSelectItem();
            _rogueSelectItem.SetDisplayObject(Find("content/RogueSelectItem"));
            _selectPanel = Find<RectTransform>("content/selectPanel");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            // The template is hidden; UpdateView only copies it.
            _rogueSelectItem.Hide();
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            // Added here and removed in UnRegisterEvent, so a selection closes this dialog only
            // while it is registered.
            DataModelBase<RogueModel>.Instance.AddEventListener("RogueSelect", OnRogueSelect);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            DataModelBase<RogueModel>.Instance.RemoveEventListener("RogueSelect", OnRogueSelect);
        }

        private void OnRogueSelect(BaseEvent a)
        {
            DoCloseAlert();
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            Singleton<BattleManager>.Instance.GamePause(true);
            UpdateView();
            DataModelBase<GuideModel>.Instance.CheckGuide(GuideId.RogueTips);
        }

        //更新界面
        private void UpdateView()
        {
            var selectRogues = DataModelBase<RogueModel>.Instance.GetSelectRogues();

            // Old cards are destroyed before new ones are built; Destroy applies at the end of the
            // frame.
            foreach (Transform child in _selectPanel)
            {
                Object.Destroy(child.gameObject);
            }

            var strRogues = "";
            foreach (var rogue in selectRogues)
            {
                RogueSelectItem item = new RogueSelectItem();
                // Each card is a fresh instance of the template's display object, parented to the
                // select panel before Show.
                var go = Object.Instantiate(_rogueSelectItem.DisplayObject);
                item.SetDisplayObject(go);
                item.SetParent(_selectPanel);
                item.Show(rogue);
                _items.Add(item);
                // IDs are joined with a trailing comma, e.g. IDs 5 and 9 give "5,9,"; an empty
                // offer leaves "".
                strRogues += rogue.GetConfig().ID.ToString() + ",";
            }
            // Analytics gets that string, the current rogue count and the battle level.
            DataModelBase<AnalyticsModel>.Instance.TrackSelectSkillOpen(strRogues, DataModelBase<RogueModel>.Instance.GetCurrRoguesCount(), Singleton<MonsterCreatorMgr>.Instance.GetBattleLevel());

        }

        
        //更新技能信息栏
        private async void UpdateRogues(RogueType type, List<Rogue> rogues)
        {
            // Hand has three slots, Weapon and Active five each; any other type leaves the list
            // empty and nothing changes.
            var icons = new List<Image>();
            switch (type)
            {
                case RogueType.Hand:
                    icons = new List<Image>()
                    {
                        _hand1,
                        _hand2,
                        _hand3
                    };
                    break;
                case RogueType.Weapon:
                    icons = new List<Image>()
                    {
                        _weapon1,
                        _weapon2,
                        _weapon3,
                        _weapon4,
                        _weapon5
                    };
                    break;
                case RogueType.Active:
                    icons = new List<Image>()
                    {
                        _active1,
                        _active2,
                        _active3,
                        _active4,
                        _active5
                    };
                    break;
            }

            for (int i = 0; i < icons.Count; i++)
            {
                // Slot i shows only when there is an i-th rogue: two weapon rogues show weapon1
                // and weapon2 and hide the other three; rogues beyond the slot count are not
                // shown.
                icons[i].gameObject.SetActive(rogues.Count > i);
                if (rogues.Count > i)
                    icons[i].sprite = await  Singleton<SpriteAtlasMgr>.Instance.LoadSprite("Skills",rogues[i].GetConfig().Icon);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            foreach (var item in _items)
            {
                item.Dispose();
            }
            // Clearing the list drops the references to the disposed cards.
            _items.Clear();
        }

        protected override void OnAlertClose(AlertDialogView view)
        {
            base.OnAlertClose(view);
            // When CheckLevelUp returns true, the rogue phase is not ended here.
            if (!DataModelBase<BattleModel>.Instance.CheckLevelUp())
            {
                Singleton<BattleManager>.Instance.GameRogueEnd();
                DataModelBase<GuideModel>.Instance.CheckGuide(GuideId.HandTips);
            }
        }
    }
}
