/*
 * Drives the fuse screen, which has four parts: a top strip that lays out the pieces picked for
 * fusion, a preview of old versus new max level, attribute and skill, the fuse, fuse-all, sort,
 * cancel and close buttons, and the ListFuse candidate list. Refresh resets the sort to Slot,
 * hands that order to the list and draws the selection. After that, each "UpdateFuseItem" event
 * from WeaponsModel redraws the selection from IsReadyFuse and GetFuse, and a fuse success opens
 * the result dialog. Selection icons load asynchronously into _fuses, and _fuseVersion lets a
 * newer redraw cancel an older one that is still loading. Closing brings back the top bar and hero
 * that Refresh hid.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class UIFuseView : UIBaseView
    {
        private RectTransform _top;
        private Image _uiAddImage;
        private Image _tips;
        private RectTransform _fuseIcon1;
        private Button _cancelBtn;
        private RectTransform _fuse2;
        private RectTransform _fuse2_fuseIcon2;
        private RectTransform _fuse2Tips;
        private RectTransform _fuse3;
        private RectTransform _fuse3_fuseIcon2;
        private RectTransform _fuse3_fuseIcon3;
        private RectTransform _fuse3Tips_1;
        private RectTransform _fuse3Tips_2;
        private RectTransform _fuseIcon4;
        private RectTransform _grade;
        private Text _oldGrade;
        private Text _newGrade;
        private Text _attribute;
        private Text _oldAttribute;
        private Text _newAttribute;
        private Text _getSkillTipsText;
        private Button _uiSortBtn;
        private Text _uiSortBtnText;
        private Button _btnFuse;
        private GameObject _fuseLock;
        private Button _btnFuseAll;
        private GameObject _fuseAllLock;
        private ListFuse _listFuse;
        private GameObject _mask;
        private RectTransform _bot;
        private Button _btnClose;

        /// <summary>
        /// Holds the icons created by the latest GetFuseInconParent, in the same order as its
        /// parent slots; the Show step indexes them by that order.
        /// </summary>
        private List<UIEquipIcon> _fuses = new List<UIEquipIcon>();
        /// <summary>
        /// Generation counter for GetFuseInconParent; only the call that holds the current value
        /// may add icons to _fuses.
        /// </summary>
        private int _fuseVersion;
        
        /// <summary>
        /// Current list order; the sort button cycles it, and every Refresh resets it to Slot.
        /// </summary>
        private SortType _sortType;
        
        protected override void ParseComponent()
        {
            _top = this.Find<RectTransform>("root/top");
            _uiAddImage = this.Find<Image>("root/top/uiAddImage");
            _tips = this.Find<Image>("root/top/fuse/Tips");
            _fuseIcon1 = this.Find<RectTransform>("root/top/fuse/fuse1/fuseIcon1");
            _cancelBtn = this.Find<Button>("root/top/fuse/fuse1/cancelBtn");
            _fuse2 = this.Find<RectTransform>("root/top/fuse/fuse2");
            _fuse2_fuseIcon2 = this.Find<RectTransform>("root/top/fuse/fuse2/fuse2_fuseIcon2");
            _fuse2Tips = this.Find<RectTransform>("root/top/fuse/fuse2/fuse2Tips");
            _fuse3 = this.Find<RectTransform>("root/top/fuse/fuse3");
            _fuse3_fuseIcon2 = this.Find<RectTransform>("root/top/fuse/fuse3/fuse3_fuseIcon2");
            _fuse3_fuseIcon3 = this.Find<RectTransform>("root/top/fuse/fuse3/fuse3_fuseIcon3");
            _fuse3Tips_1 = this.Find<RectTransform>("root/top/fuse/fuse3/fuse3Tips_1");
            _fuse3Tips_2 = this.Find<RectTransform>("root/top/fuse/fuse3/fuse3Tips_2");
            _fuseIcon4 = this.Find<RectTransform>("root/top/fuse/fuseFinal/fuseIcon4");
            _grade = this.Find<RectTransform>("root/top/uiDescribeText/Grade");
            _oldGrade = this.Find<Text>("root/top/uiDescribeText/Grade/oldGrade");
            _newGrade = this.Find<Text>("root/top/uiDescribeText/Grade/newGrade");
            _attribute = this.Find<Text>("root/top/uiDescribeText/Attribute");
            _oldAttribute = this.Find<Text>("root/top/uiDescribeText/Attribute/oldAttribute");
            _newAttribute = this.Find<Text>("root/top/uiDescribeText/Attribute/newAttribute");
            _getSkillTipsText = this.Find<Text>("root/top/uiDescribeText/getSkillTipsText");
            _uiSortBtn = this.Find<Button>("root/top/Center/uiSortBtn");
            _uiSortBtnText = this.Find<Text>("root/top/Center/uiSortBtn/uiSortBtnText");
            _btnFuse = this.Find<Button>("root/top/Center/btnFuse");
            _fuseLock = Find("root/top/Center/btnFuse/fuseLock");
            _btnFuseAll = this.Find<Button>("root/top/Center/btnFuseAll");
            _fuseAllLock = Find("root/top/Center/btnFuseAll/fuseAllLock");
            _listFuse = new ListFuse();
            _listFuse.SetDisplayObject(Find("root/ListFuse"));
            _mask = Find("root/mask");
            _bot = this.Find<RectTransform>("root/bot");
            _btnClose = this.Find<Button>("root/bot/btnClose");
        }

        public static async UniTask<UIFuseView> AddToParent(RectTransform parent)
        {
            return await AddToParent<UIFuseView>(ResPathUtils.GetUIPrefab("uiFuseView"), parent);
        }
         
        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();

            _mask.SetActive(false);

            // Buttons are wired once here. The handlers read _sortType and WeaponsModel state at
            // click time, so they need no rebinding on Refresh.
            ListenButton(_btnClose, DoClose);
            ListenButton(_btnFuse, OnFuseClick);
            ListenButton(_btnFuseAll, OnFuseAllClick);
            ListenButton(_uiSortBtn, OnEquipSort);
            ListenButton(_cancelBtn, ClickCancelBtn);
            
            InitFuseView();
            _top.AdapterFullScreen();
            _listFuse.RectTransform.AdapterFullScreen();
            _bot.AdapterFullScreen();
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            // UpdateFuseItem redraws the selection strip. The success event only opens the dialog;
            // ListFuse rebuilds itself on its own subscription.
            WeaponsModel.Instance.AddEventListener("UpdateFuseItem", OnUpdateFuse);
            WeaponsModel.Instance.UpdateFuseSuccessEvent += OnFuseSuccess;   
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            WeaponsModel.Instance.RemoveEventListener("UpdateFuseItem", OnUpdateFuse);
            WeaponsModel.Instance.UpdateFuseSuccessEvent -= OnFuseSuccess;
        }

        private void OnFuseSuccess(List<Equipment> equips, List<ItemData> rewards)
        {
            DialogManager.ShowFuseDialog(equips, rewards);
        }
        
        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);

            // Every Refresh starts from Slot order, so the button label and the list are reset
            // together before the selection is drawn.
            _sortType = SortType.Slot;
            SetSortBtn();
            _listFuse.Show(_sortType);
            OnUpdateFuse();
            // The top bar and hero stay hidden while this view is open, and DoClose shows them
            // again.
            PlayerModel.Instance.ChangeTopViewVisible(false);
            WeaponsModel.Instance.SetHeroVisible(false);
        }

        private void SetSortBtn()
        {
            switch (_sortType)
            {
                case SortType.Grade:
                    // Label text comes from localisation ids; a sort type other than these three
                    // leaves the label unchanged.
                    _uiSortBtnText.text = LocationManager.GetLanguage(1099);
                    break;
                case SortType.Slot:
                    _uiSortBtnText.text = LocationManager.GetLanguage(1108);
                    break;
                case SortType.Rare:
                    _uiSortBtnText.text = LocationManager.GetLanguage(1107);
                    break;
            }
        }

        private async void InitFuseView()
        {
            
        }

        private void OnUpdateFuse(BaseEvent a = null)
        {
            // ready decides whether the fuse button works. The fuse-all button shows only while
            // nothing is selected, and its lock overlay follows CheckAutoFuse.
            var ready = WeaponsModel.Instance.IsReadyFuse();
            var fuseData = WeaponsModel.Instance.GetFuse();
            // GetFuseInconParent is async void and not awaited; it gives each icon its piece once
            // all icons are loaded.
            GetFuseInconParent(fuseData);
            UpgradeAttributeTips(fuseData);

            _btnFuse.interactable = ready;
            _fuseLock.gameObject.SetActive(!ready);
            _btnFuseAll.gameObject.SetActive(fuseData.Count == 0);
            _fuseAllLock.gameObject.SetActive(!WeaponsModel.Instance.CheckAutoFuse());
            _tips.gameObject.SetActive(fuseData.Count >= 2);
            _uiAddImage.gameObject.SetActive(fuseData.Count >= 2);
            
            // With exactly two pieces selected, the tip image blinks. Any earlier tween on it is
            // killed and its colour is reset to opaque white, then it fades to 0.3 alpha and back
            // every second without end.
            if (fuseData.Count == 2)
            {
                _tips.DOKill();
                _tips.color = Color.white;
                _tips.DOFade(0.3f, 1f).SetLoops(-1, LoopType.Yoyo);
            }
        }

        private void UpgradeAttributeTips(List<Equipment>  fuseData)
        {
            // With an empty selection the preview texts are hidden and the method returns, so the
            // indexing below always has at least one piece.
            _grade.gameObject.SetActive(fuseData.Count > 0);
            _attribute.gameObject.SetActive(fuseData.Count > 0);
            _getSkillTipsText.gameObject.SetActive(fuseData.Count > 0);
            if (fuseData.Count<=0) return;
           
            // Old values come from the first selected piece and new values from the last; with a
            // single piece, both sides show the same config.
            _oldGrade.text = fuseData[0].GetEquipCfg().LevelMAX.ToString() ?? "";
            _newGrade.text  = fuseData[fuseData.Count-1].GetEquipCfg().LevelMAX.ToString() ?? "";

            var atr = fuseData[0].GetAttribution();
            // Only the first attribute entry is read, because the break after the switch ends the
            // loop after one pass.
            foreach (var kv in atr){
                var temCfg = AttributionConfig.Get(kv.Key);
                switch (temCfg.Type)
                {
                    case AttributionType.ACTUAL_ATTRIBUTE:
                        _oldAttribute.text = kv.Value.ToString() ?? "";
                        _attribute.text = LocationManager.GetLanguage(temCfg.Name);
                        break;
                    case AttributionType.PERCENTAGE_ATTRIBUTE:
                        // Percentage attributes are stored as fractions: 0.256 becomes 25.6,
                        // rounds to 26 and is shown as "26%".
                        _oldAttribute.text = (Mathf.Round(kv.Value * 100)).ToString()+"%";
                        _attribute.text = LocationManager.GetLanguage(temCfg.Name);
                        break;
                }
                break;
            } 
            var attrbuteData = fuseData[fuseData.Count-1].GetAttribution();
            foreach (var kv in attrbuteData)
            {
                var attrCfg =  AttributionConfig.Get(kv.Key);
                switch (attrCfg.Type)
                {
                    case AttributionType.ACTUAL_ATTRIBUTE:
                        _newAttribute.text = kv.Value.ToString() ?? "";
                        break;
                    case AttributionType.PERCENTAGE_ATTRIBUTE:
                        _newAttribute.text = (Mathf.Round(kv.Value * 100)).ToString() ?? "";
                        break;
                }
                break;
            }
            // The skill tip describes the config of the last selected piece.
            _getSkillTipsText.text = AttributeModel.Instance.GetSkillAttr(fuseData[fuseData.Count-1].GetEquipCfg()) ;
        }
        
        private async void GetFuseInconParent(List<Equipment>  fuseData)
        {
            // A newer call replaces this one; icons this one loads after that are dropped.
            int version = ++_fuseVersion;
            // The slot list always starts with fuseIcon1 and ends with fuseIcon4. Its middle slots
            // depend on the first piece's rarity and on how many pieces are selected.
            List<RectTransform> parents = new List<RectTransform>();
            _fuses.Clear();
            
            parents.Add(_fuseIcon1);
            // An empty selection hides both middle layouts and moves them to x 1000, so the next
            // CtrlFuseAnimation slides in from there. Only the first and final icons are created,
            // and both show nothing.
            if (fuseData.Count == 0)
            {
                _fuse2.gameObject.SetActive(false);
                _fuse3.gameObject.SetActive(false);
                
                _fuse2.localPosition = new Vector3(1000f, -155.5f, 0f);
                _fuse3.localPosition = new Vector3(1000f, -155.5f, 0f);
            }
            else if (fuseData[0].rare < Equipment.RareLevel.Four)
            {
                CtrlFuseAnimation(true);   
                if (fuseData.Count >= 3) parents.Add(_fuse3_fuseIcon2);
                if (fuseData.Count >= 4) parents.Add(_fuse3_fuseIcon3);
            }
            else
            {
                CtrlFuseAnimation(false);
                if (fuseData.Count >= 3) parents.Add(_fuse2_fuseIcon2); 
            }
            parents.Add(_fuseIcon4);

            // SetTipsIcon is not awaited, so its placeholder images load at the same time as the
            // icons below.
            SetTipsIcon(fuseData);
            // Middle slots not used by this selection are emptied as well.
            foreach (RectTransform slot in new[] { _fuse2_fuseIcon2, _fuse3_fuseIcon2, _fuse3_fuseIcon3 })
            {
                if (parents.Contains(slot)) continue;
                foreach (Transform child in slot)
                {
                   ResourceManager.CollectObj(child.gameObject,false);
                }
            }
            for (int i = 0; i < parents.Count; i++)
            {
                // Old children of each slot go back to ResourceManager before the new icon is
                // added, so a slot holds one icon after a completed pass.
                foreach (Transform child in parents[i])
                {
                   ResourceManager.CollectObj(child.gameObject,false);
                }
                var eIcon = await UIEquipIcon.AddToParent(parents[i]);
                if (version != _fuseVersion)
                {
                    ResourceManager.CollectObj(eIcon.DisplayObject,false);
                    return;
                }
                _fuses.Add(eIcon);
                // Icons in this strip are display-only and ignore taps.
                eIcon.Interactable = false;
            }

            // With a ready three-piece selection, the first three icons get the pieces in order.
            if (WeaponsModel.Instance.IsReadyFuse() && fuseData.Count == 3)
            {
                _fuses[0].Show(fuseData[0]);
                _fuses[1].Show(fuseData[1]);
                _fuses[2].Show(fuseData[2]);
            }
            else
            {
                // Otherwise icon i shows piece i, or nothing when there is no such piece. For
                // example, rarity below Four with 2 pieces gives the slots fuseIcon1 and
                // fuseIcon4, so piece 0 goes to the first slot and piece 1 to the final one. With
                // 4 pieces, the final slot shows piece 3.
                for (int i = 0; i < _fuses.Count; i++)
                {
                    _fuses[i].Show(i < fuseData.Count ? fuseData[i] : null);
                }
            }
        }

        /// <summary>
        /// Shows placeholder images for middle slots that still lack a piece, drawn from the first
        /// piece's config; an empty selection hides all three.
        /// </summary>
        private async void SetTipsIcon(List<Equipment> fuseData)
        {
            if (fuseData.Count == 0)
            {
                _fuse2Tips.gameObject.SetActive(false);
                _fuse3Tips_1.gameObject.SetActive(false);
                _fuse3Tips_2.gameObject.SetActive(false);
                return;
            }

            if (fuseData[0].rare < Equipment.RareLevel.Four)
            {
                // Below rarity Four: with 2 pieces both placeholders show, with 3 only the second
                // shows, and with 4 neither shows.
                _fuse3Tips_1.gameObject.SetActive(fuseData.Count<3);
                if (fuseData.Count < 3)
                {
                    LoadTipsImage(_fuse3Tips_1, fuseData[0]);     
                }
                _fuse3Tips_2.gameObject.SetActive(fuseData.Count<4);
                if (fuseData.Count < 4)
                {
                    LoadTipsImage(_fuse3Tips_2, fuseData[0]);    
                }
            }
            else
            {
                // In the fuse2 layout, the single placeholder shows only while fewer than 3 pieces
                // are picked.
                _fuse2Tips.gameObject.SetActive(fuseData.Count<3);
                if (fuseData.Count < 3)
                {
                    LoadTipsImage(_fuse2Tips, fuseData[0]);    
                }
            }
        }

        private async void LoadTipsImage(RectTransform fuseTips, Equipment e)
        {
            EquipmentDef equipCfg = Equipment.GetEquipCfg(e.tid);
            // Slot-frame and rarity-frame sprites come from the Equips atlas, keyed by the
            // config's relic type and quality.
            Sprite slotSprite = await SpriteAtlasMgr.Instance.LoadSprite("Equips",UIEquipIcon.GetEquipSlot(equipCfg.Relictype));
            Sprite slotRareSprite = await SpriteAtlasMgr.Instance.LoadSprite("Equips",UIEquipIcon.GetEquipSlotRare(equipCfg.Quality));

            Sprite _iconSprite = null;
            // FuseType 1 uses the equipment's own icon and FuseType 2 a sprite named after the
            // piece's slot; any other value leaves the icon empty.
            if (equipCfg.FuseType == 1) _iconSprite = await SpriteAtlasMgr.Instance.LoadSprite("Equips",equipCfg.Icon);
            else if  (equipCfg.FuseType == 2) 
            {
                _iconSprite = await SpriteAtlasMgr.Instance.LoadSprite("Equips",e.slot.ToString());
            }
            fuseTips.gameObject.SetActive(true);
            // SetRare is not awaited, so the rarity badge may fill in after the other three images
            // are set.
            SetRare(fuseTips.Find("rare").GetComponent<Image>(), "Equips" ,equipCfg);
            fuseTips.Find("rare").GetComponent<Image>().SetNativeSize();
            fuseTips.Find("slotRare").GetComponent<Image>().sprite = slotRareSprite;
            fuseTips.Find("slotRare/slot").GetComponent<Image>().sprite = slotSprite;
            fuseTips.Find("icon").GetComponent<Image>().sprite = _iconSprite;
        }

        private async void SetRare(Image _rare,string atlas,EquipmentDef equipCfg)
        {
            _rare.sprite = await SpriteAtlasMgr.Instance.LoadSprite(atlas, UIEquipIcon.GetEquipRare(equipCfg.Quality));
            _rare.SetNativeSize();
            // Badges of these six qualities sit 16 units lower; every other quality is centred at
            // zero.
            switch ((Equipment.RareLevel)equipCfg.Quality)
            {
                case Equipment.RareLevel.Five:
                case Equipment.RareLevel.Six:
                case Equipment.RareLevel.Eight:
                case Equipment.RareLevel.Nine:
                case Equipment.RareLevel.Eleven:
                case Equipment.RareLevel.Twelve:
                    _rare.GetComponent<RectTransform>().localPosition = new Vector3(0, -16, 0);
                    break;
                default:
                    _rare.GetComponent<RectTransform>().localPosition = Vector3.zero;
                    break;
                
            }
        }

        /// <summary>
        /// true activates fuse3 and slides it to x 286, while false activates fuse2 and slides it
        /// to x 239. Either way, the other layout is hidden and moved to x 1000. If the requested
        /// layout is already active, nothing happens, so repeated redraws do not restart the slide.
        /// </summary>
        private void CtrlFuseAnimation(bool isTwo)
        {
            if (!isTwo)
            {
                if (_fuse2.gameObject.activeSelf) return;
                _fuse2.gameObject.SetActive(true);
                _fuse3.gameObject.SetActive(false);
                // DOComplete jumps any running tween on the layout to its end, so the new slide
                // starts from a settled position.
                _fuse2.DOComplete();
                _fuse2.DOLocalMoveX(239,0.5f);
                _fuse3.localPosition = new Vector3(1000, -155.5f, 0f);
            }
            else
            {
                if (_fuse3.gameObject.activeSelf) return;
                _fuse2.gameObject.SetActive(false);
                _fuse3.gameObject.SetActive(true); 
                _fuse3.DOComplete();
                _fuse3.DOLocalMoveX(286,0.5f);
                _fuse2.localPosition = new Vector3(1000, -155.5f, 0f);
            }
        }
        
        private void DoClose()
        {
            Hide();
            // FuseOver is called before the top bar and hero come back, which undoes what Refresh
            // hid.
            WeaponsModel.Instance.FuseOver();
            PlayerModel.Instance.ChangeTopViewVisible(true);
            WeaponsModel.Instance.SetHeroVisible(true);
        }

        private void OnFuseClick()
        {
            // false asks the animation dialog for a single fuse; OnFuseAllClick passes true.
            DialogManager.ShowFuseAniDialog(false);
        }

        private void OnFuseAllClick()
        {
            // The fuse-all dialog opens only when CheckAutoFuse allows it; otherwise a log line is
            // written. The red-dot event is dispatched in both cases.
            if (WeaponsModel.Instance.CheckAutoFuse())
            {
                DialogManager.ShowFuseAniDialog(true);            
            }
            else
            {
                GameInit.Framework.Logger.LogGreen("自动合成条件不足");
            }
            PlayerModel.Instance.DispatchEvent("RED_DOT_EQUIP");
        }

        private void OnEquipSort()
        {
            // Cycles Slot, then Rare, then Grade and back to Slot, then updates the label and
            // re-sorts the list.
            switch (_sortType)
            {
                case SortType.Slot:
                    _sortType = SortType.Rare;
                    break;
                case SortType.Rare:
                    _sortType = SortType.Grade;
                    break;
                case SortType.Grade:
                    _sortType = SortType.Slot;
                    break;
            }
            SetSortBtn();
            _listFuse.Show(_sortType);
        }

        private void ClickCancelBtn()
        {
            // Cancel clears the whole selection in WeaponsModel; this view changes nothing itself
            // here.
            WeaponsModel.Instance.RemoveFuseAll();
        }
        
        public override void Dispose()
        {
            base.Dispose();
            // The list is created in ParseComponent, so it is disposed here along with the view.
            _listFuse.Dispose();
        }
    }
}
