/*
 * Hosts the main screen on the bottom window layer. Five tab views (home, equipment, talent, shop
 * and active skills) are loaded into one container and registered with Menu alongside their
 * buttons. Player model events switch the tab and toggle the four red dots on the tab buttons.
 * Each Refresh refreshes the menu and the equipment and shop dots. It then either sends a
 * first-map player with a pending chapter guide to battle or opens the level box window, and
 * finally checks the talent, equipment and skill guides.
 */
using System;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class UIMainWindow : UIWindowBase
    {
        public UIMainWindow()
        {
            _uiName = "uiMain";
            }
        RectTransform _views;
        RectTransform _top;
        RectTransform _bot;
        Transform _cursorImg;
        Transform __;
        Button _shop;
        GameObject _shopTowerDot;
        Button _equip;
        GameObject _equipTowerDot;
        Button _home;
        Button _activeSkill;
        GameObject _activeSkillTowerDot;
        Button _talent;

        GameObject _talentTowerDot;

        protected override void ParseComponent()
        {
            _views = Find<RectTransform>("SafeArea/views");
            _top = Find<RectTransform>("SafeArea/top");
            _bot = Find<RectTransform>("SafeArea/bot");
            _cursorImg = Find<Transform>("SafeArea/bot/cursorImg");
            __ = Find<Transform>("SafeArea/bot/cursorImg/_");
            _shop = Find<Button>("SafeArea/bot/menu/shop");
            _shopTowerDot = Find("SafeArea/bot/menu/shop/shopTowerDot");
            _equip = Find<Button>("SafeArea/bot/menu/equip");
            _equipTowerDot = Find("SafeArea/bot/menu/equip/equipTowerDot");
            _home = Find<Button>("SafeArea/bot/menu/home");
            _activeSkill = Find<Button>("SafeArea/bot/menu/activeSkill");
            _activeSkillTowerDot = Find("SafeArea/bot/menu/activeSkill/activeSkillTowerDot");
            _talent = Find<Button>("SafeArea/bot/menu/talent");
            _talentTowerDot = Find("SafeArea/bot/menu/talent/talentTowerDot");
        }

        protected override void InitWindowParam()
        {
            WindowId = UIWindowId.UI_MAIN_WINDOW;
            Layer = WindowLayer.Bottom;
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            DataModelBase<PlayerModel>.Instance.AddEventListener("mainMenuChange", OnMenuChange);
            DataModelBase<PlayerModel>.Instance.AddEventListener("RED_DOT_EQUIP", OnEquipDotChange);
            DataModelBase<PlayerModel>.Instance.AddEventListener("RED_DOT_SHOP", OnShopDotChange);
            DataModelBase<PlayerModel>.Instance.AddEventListener("RED_DOT_TALENT", OnTalentDotChange);
            DataModelBase<PlayerModel>.Instance.AddEventListener("RED_DOT_ActiveSkill", OnActiveSkillChange);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            DataModelBase<PlayerModel>.Instance.RemoveEventListener("mainMenuChange", OnMenuChange);
            DataModelBase<PlayerModel>.Instance.RemoveEventListener("RED_DOT_EQUIP", OnEquipDotChange);
            DataModelBase<PlayerModel>.Instance.RemoveEventListener("RED_DOT_SHOP", OnShopDotChange);
            DataModelBase<PlayerModel>.Instance.RemoveEventListener("RED_DOT_TALENT", OnTalentDotChange);
            DataModelBase<PlayerModel>.Instance.RemoveEventListener("RED_DOT_ActiveSkill", OnActiveSkillChange);
        }

        /// <summary>
        /// The mainMenuChange event object must be a MenuType, since it is cast directly.
        /// </summary>
        void OnMenuChange(BaseEvent evt)
        {
            Menu.Click((MenuType)evt.EventObj);
        }

        /// <summary>
        /// The views load one after another, each awaited before Menu registers it. Because the
        /// method is async void, its caller does not wait for the loading to finish.
        /// </summary>
        protected override async void ParseComponentExt()
        {
            base.ParseComponentExt();
            Menu.Cursor = _cursorImg;
            
            var homeView = await UIBaseView.AddToParent<UIHomeView>(ResPathUtils.GetUIPrefab("uiHomeView"), _views);
            Menu.Add(MenuType.Home, homeView, _home);

            var equipView = await UIBaseView.AddToParent<UIEquipView>(ResPathUtils.GetUIPrefab("uiEquipView"), _views);
            Menu.Add(MenuType.Equip, equipView, _equip);
            
            var talentView = await UIBaseView.AddToParent<UITalentView>(ResPathUtils.GetUIPrefab("uiTalentView"), _views);
            Menu.Add(MenuType.Talent, talentView, _talent);
            
            var shopView = await UIBaseView.AddToParent<UIShopView>(ResPathUtils.GetUIPrefab("uiShopView"), _views);
            Menu.Add(MenuType.Shop, shopView, _shop);
            
            var activeSkillView = await UIBaseView.AddToParent<UIActiveSkillsViewWindow>(ResPathUtils.GetUIPrefab("uiActiveSkillsView"), _views);
            Menu.Add(MenuType.Skill, activeSkillView, _activeSkill);
            
            _top.AdapterFullScreen();
            _bot.AdapterFullScreen();
            
            // Home is selected only after all five tabs are registered, so the first click can
            // reach every view.
            Menu.Click(MenuType.Home);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            Menu.Refresh();
            // The dot handlers ignore their event argument, so null works here. The talent and
            // skill dots are updated only through their events.
            OnEquipDotChange(null);
            OnShopDotChange(null);
            
            // The && short-circuits, so ContinueChapterGuide is evaluated only when the top map is
            // 1. Every other player gets the level box window on each refresh.
            if (DataModelBase<MapModel>.Instance.GetTopMap() == 1 && DataModelBase<GuideModel>.Instance.ContinueChapterGuide())
            {
                UIHomeView.GoBattle();
            }
            else
            {
                Singleton<WindowManager>.Instance.OpenWindow(UIWindowId.UI_LEVEL_BOX);
            }
            // The guide checks run on every refresh, whichever branch was taken above.
            DataModelBase<GuideModel>.Instance.CheckGuide(GuideId.TalentView);
            DataModelBase<GuideModel>.Instance.CheckGuide(GuideId.EquipView);
            DataModelBase<GuideModel>.Instance.CheckGuide(GuideId.SkillView);
        }
        
        /// <summary>
        /// Each dot handler recomputes its state from its model and ignores the event, so any call
        /// shows the current state.
        /// </summary>
        void OnEquipDotChange(BaseEvent evt)
        {
            _equipTowerDot.SetActive(DataModelBase<WeaponsModel>.Instance.CheckWeaponsBadge());
        }
        
        void OnShopDotChange(BaseEvent evt)
        {
            _shopTowerDot.SetActive(DataModelBase<ShopModel>.Instance.IsExistAds());
        }
        void OnTalentDotChange(BaseEvent evt)
        {
            _talentTowerDot.SetActive(DataModelBase<TalentModel>.Instance.CheckUpgradeRedDot());
        }
        
        void OnActiveSkillChange(BaseEvent evt)
        {
            _activeSkillTowerDot.SetActive(DataModelBase<ActiveSkillModel>.Instance.CheckActiveSkillRedDot());
        }
    }
}
