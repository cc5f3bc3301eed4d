/*
 * Renders one item as an icon with an optional count, rarity frame and equipment slot badge.
 * Refresh reads the item data plus an optional place, shop goods entry and pop-up delay, then
 * redraws through UpdateView and hides the tooltip. Clicking an equipment item opens the buy-equip
 * dialog for shop or box placements. Any other item shows a name and description tooltip, which
 * closes when its touch area is touched. Dispose kills tweens on the transform before the base
 * disposal.
 */
using UnityEngine;
using UnityEngine.UI;
using GameHotfix.Framework;
using System;
using DG.Tweening;
using UnityEngine.Events;
using GameInit.Framework;
using Cysharp.Threading.Tasks;

namespace GameHotfix.Game
{
    public class UIItemIcon:UIBaseView
    {
        RectTransform _bg;
        Image _rare;
        Button _click;
        Image _icon;
        Text _num;
        Image _slotRare;
        Image _slot;
        GameObject _tipsImage;
        Text _itemNameText;
        Text _describeText;
        RectTransform _touch;

        protected override void ParseComponent()
        {
            _bg = Find<RectTransform>("bg");
            _rare = Find<Image>("rare");
            _click = Find<Button>("click");
            _icon = Find<Image>("icon");
            _num = Find<Text>("num");
            _slotRare = Find<Image>("slotRare");
            _slot = Find<Image>("slotRare/slot");
            _tipsImage = Find("tipsImage");
            _itemNameText = Find<Text>("tipsImage/itemNameText");
            _describeText = Find<Text>("tipsImage/describeText");
            _touch = Find<RectTransform>("tipsImage/touch");
        }
        ItemData _itemData;
        ItemPlace _itemPlace;
        ShopGoodsDef _shopGoodsCfg;
        #region 加载方法

        /// <summary>
        /// Instantiates the item icon prefab under the given parent and resolves with the created
        /// view once loading finishes.
        /// </summary>
        public static async UniTask<UIItemIcon> AddToParent(RectTransform parent)
        {
            return await AddToParent<UIItemIcon>(ResPathUtils.GetUIPrefab("uiItemIcon"), parent);
        }

        #endregion
        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_click, OnClick);
            // A touch that begins on the tooltip's touch area hides the tooltip again.
            _touch.GetComponent<UITouchListener>().OnTouchBegin = X =>
            {
                _tipsImage.SetActive(false);
            };
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            _itemData = (ItemData)arg[0];
            // Place defaults to EquipView when only item data is passed. Later arguments are read
            // by position, so passing a delay also requires a place in slot 1 and a shop entry,
            // possibly null, in slot 2.
            _itemPlace = ItemPlace.EquipView;
            uint delay = 0;
            if(arg.Length > 1)_itemPlace = (ItemPlace)arg[1];
            if(arg.Length > 2)_shopGoodsCfg = (ShopGoodsDef)arg[2];
            // The delay is unboxed as uint, so it must be boxed as a uint; a boxed int fails this
            // cast.
            if(arg.Length > 3)delay = (uint)arg[3];
            
            UpdateView();
            _tipsImage.SetActive(false);
            // The pop-up animation plays only when a delay argument is present. A non-zero delay
            // hides the icon and plays the animation when the timer fires, while zero plays it at
            // once.
            if (arg.Length > 3)
            {
                if (delay != 0)
                {
                    DisplayObject.SetActive(false);
                    TimerHeap.AddTimer(delay, 0, () =>
                    {
                        PlayPopUpAnim();
                    });
                    
                }
                else
                {
                    PlayPopUpAnim();
                }
            }
        }

        void PlayPopUpAnim()
        {
            // Guards the delayed timer callback against a view whose object or transform is
            // already gone.
            if (DisplayObject == null || RectTransform == null) return;
            
            DisplayObject.SetActive(true);
            // The scale set before the animation is captured first, so the icon returns to it. The
            // sequence snaps to 1.2, shrinks to 0.4 over 0.2 seconds, then tweens back to the
            // saved scale over 0.1 seconds.
            var endValue = RectTransform.localScale;
            RectTransform.localScale = Vector3.one * 1.2f; 
            RectTransform.transform.DOScale(Vector3.one * 0.4f, 0.2f).OnComplete(()=>{
                RectTransform.transform.DOScale(endValue, 0.1f);
            });
        }

        public void SetScale(float scale)
        {
            RectTransform.localScale = new Vector3(scale, scale, scale);
        }
        
        async void UpdateView()
        {
            // Nothing is drawn until Refresh has supplied item data.
            if (_itemData == null) return;
            var itemCfg = ItemConfig.Get(_itemData.ConfigID);
            // Only plain items load from the Icons atlas; every other type, equipment included,
            // loads from Equips.
            var atlas = "Icons";
            
            if (itemCfg.Type != ItemType.Item)
            {
                atlas = "Equips";
            }

            _icon.sprite =  await SpriteAtlasMgr.Instance.LoadSprite(atlas, itemCfg.Icon);
            _icon.SetNativeSize();
            _rare.gameObject.SetActive(itemCfg.Type == ItemType.Equip);
            float scale = 1;
            // The default branch covers every non-equipment type: background on, rarity and slot
            // badge off, and a count label such as "x5", left blank when the count is zero.
            switch (itemCfg.Type)
            {
                //货币
                default:
                    _bg.gameObject.SetActive(true);
                    _rare.gameObject.SetActive(false);
                    _slot.transform.parent.gameObject.SetActive(false);
                    _num.text = _itemData.Count == 0 ? string.Empty : "x" + _itemData.Count;
                    break;
                // Equipment hides the count and background, shows the rarity frame and slot badge,
                // and picks slot sprites from the equipment's relic type and quality.
                case ItemType.Equip:
                    _num.text = string.Empty;
                    _rare.gameObject.SetActive(true);
                    _slot.transform.parent.gameObject.SetActive(true);
                    var equipCfg = Equipment.GetEquipCfg(itemCfg.EquipId);
                    if (equipCfg.Relictype == 5)
                    {
                        scale = 1;
                    }
                    // SetRare is async void and not awaited, so the rarity sprite may land before
                    // or after the slot sprites.
                    SetRare(atlas, equipCfg);
                    _slot.sprite = await SpriteAtlasMgr.Instance.LoadSprite(atlas, UIEquipIcon.GetEquipSlot(equipCfg.Relictype));
                    _slot.SetNativeSize();
                    _slotRare.sprite = await SpriteAtlasMgr.Instance.LoadSprite(atlas, UIEquipIcon.GetEquipSlotRare(equipCfg.Quality));
                    _bg.gameObject.SetActive(false);
                    break;
            }
            
            // scale is 1 on every path, so the icon is reset to unit scale after each redraw.
            _icon.transform.localScale = new Vector3(scale, scale, scale);
        }

        async void SetRare(string atlas, EquipmentDef equipCfg)
        {
            _rare.sprite = await SpriteAtlasMgr.Instance.LoadSprite(atlas, UIEquipIcon.GetEquipRare(equipCfg.Quality));
            _rare.SetNativeSize();

            // The frame offset depends only on quality. The listed levels sit 16 units lower, and
            // every other level is put back at the origin so a reused icon keeps no earlier
            // offset.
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
        
        void OnClick()
        {
            Debug.Log("OnClick ");
            // Equipment in any other placement, including the default EquipView, does nothing on
            // click.
            if (_itemData.GetConfig().Type == ItemType.Equip)
            {
                switch (_itemPlace)
                {
                    case ItemPlace.Shop:
                        DialogManager.ShowBuyEquipDialog(new object[]{_itemData, ItemPlace.Shop, _shopGoodsCfg});
                        break;
                    case ItemPlace.Box:
                        DialogManager.ShowBuyEquipDialog(new object[]{_itemData, ItemPlace.Box});
                        break;
                }
                
            }
            else
            {
                // The tooltip text comes from the item config's name and description keys,
                // translated through LocationManager.
                _tipsImage.SetActive(true);
                int equip = _itemData.ConfigID;
                _itemNameText.text = LocationManager.GetLanguage(ItemConfig.Get(equip).Resname);
                _describeText.text = LocationManager.GetLanguage(ItemConfig.Get(equip).Desc);
            }
        }
        
        public override void Dispose()
        {
            // Killing tweens first keeps a running pop-up tween from acting on a transform being
            // disposed.
            if(RectTransform != null) RectTransform.transform.DOKill();
            base.Dispose();
        }
    }
}
