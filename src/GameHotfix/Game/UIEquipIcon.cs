/*
 * Displays one equipment as an icon: a rarity frame, the item image, level text, a slot type image
 * and a slot rarity frame, plus a red dot that the caller sets. Refresh stores the equipment and
 * calls UpdateView. UpdateView keeps the root hidden until the sprites are loaded, and it skips
 * reloading them when the template id and rarity match the previous refresh. An "UpdateEquipment"
 * event with the same uid redraws the icon. A click opens the equipment dialog unless
 * SetClickHandler has replaced the handler, and static helpers map rarity and slot values to
 * sprite names in the "Equips" atlas.
 */
using GameHotfix.Framework;
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using GameInit.Framework;

namespace GameHotfix.Game
{
    public class UIEquipIcon : UIBaseView
    {
        private GameObject _root;
        private Button _click;
        private Image _rare;
        private Image _icon;
        private Text _lv;
        private Image _slotRare;
        private Image _slot;
        private Image _redDot;
        private Transform _uiStar;
        /// <summary>
        /// Equipment shown now; null hides the whole icon.
        /// </summary>
        private Equipment _equipData;
        /// <summary>
        /// These hold the equipment, template id and rarity from the previous non-null refresh and
        /// drive the sprite cache in UpdateView.
        /// </summary>
        private Equipment _lastEquipDate;
        private int _lastTid;
        private Equipment.RareLevel _lastRareLevel;

        protected override void ParseComponent()
        {
            _root = Find("root");
            _click = Find<Button>("root/click");
            _rare = Find<Image>("root/rare");
            _icon = Find<Image>("root/icon");
            _lv = Find<Text>("root/lv");
            _slotRare = Find<Image>("root/slotRare");
            _slot = Find<Image>("root/slotRare/slot");
            _redDot = Find<Image>("root/redDot");
            _uiStar = Find<Transform>("root/uiStar");
        }

        /// <summary>
        /// Write-only. Turning it off also stops the button image from taking raycasts, so clicks
        /// pass through to what lies below. The check skips a missing or destroyed button.
        /// </summary>
        public bool Interactable
        {
            set
            {
                if (_click)
                {
                    _click.interactable = value;
                    _click.GetComponent<Image>().raycastTarget = value;
                }
            }
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            // Clearing first leaves OnClick as the only handler even if this runs again.
            _click.onClick.RemoveAllListeners();
            ListenButton(_click, OnClick);
            // Base scale; ListEquipRow and Weapons set their own 0.9 scale after creation.
            RectTransform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
        }

        public static async UniTask<UIEquipIcon>  AddToParent(RectTransform parent)
        {
            UIEquipIcon cell = await AddToParent<UIEquipIcon>(ResPathUtils.GetUIPrefab("uiEquipIcon"), parent);
            return cell;
        }

        protected override void RegisterEvent()
        {
            DataModelBase<WeaponsModel>.Instance.AddEventListener("UpdateEquipment", OnUpdateEquipment);
        }

        protected override void UnRegisterEvent()
        {
            DataModelBase<WeaponsModel>.Instance.RemoveEventListener("UpdateEquipment", OnUpdateEquipment);
        }

        void OnUpdateEquipment(BaseEvent evt)
        {
            Equipment equipment = evt.EventObj as Equipment;
            // Events for other equipment are ignored; matching is by uid, not by object.
            if (_equipData != null && _equipData.uid == equipment.uid)
            {
                UpdateView();
            }
        }

        void OnClick()
        {
            DialogManager.ShowEquipDialog(_equipData);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // A non-Equipment argument becomes null and hides the icon.
            _equipData = arg[0] as Equipment;
            UpdateView();
            // These are updated after UpdateView has run up to its first await, so its cache check
            // compares against the previous equipment. Example: showing tid 101 at rarity Three
            // twice in a row reuses the sprites the second time, and only the level text changes.
            if (_equipData != null)
            {
                _lastEquipDate = _equipData;
                _lastTid = _equipData.tid;
                _lastRareLevel = _equipData.rare;
            }
        }

        public void SetRedDot(bool show = false)
        {
            _redDot.gameObject.SetActive(show);
        }

        async void UpdateView()
        {
            // Hidden first so no stale image shows while sprites load or when there is no
            // equipment.
            _root.SetActive(false);
            if (_equipData == null)
                return;
            SetRedDot(false);
            // The level text is always rewritten, even when the sprites below are reused.
            _lv.text = LocationManager.GetLanguage(1102)+_equipData.lv;
            EquipmentDef equipCfg = _equipData.GetEquipCfg();
            // On the first refresh there is no previous equipment, so the sprites are always
            // loaded.
            if (_lastEquipDate != null)
            {
                if (_lastTid == _equipData.tid && _lastRareLevel == _equipData.rare)
                {
                    _root.SetActive(true);
                    return;
                }
            }
            // The equipment this load belongs to, for the comparison after the awaits.
            Equipment equip = _equipData;
            // Not awaited, so the rarity frame loads alongside the three sprites below and is set
            // when it arrives.
            SetRare("Equips", equipCfg);
            var iconSprite = await SpriteAtlasMgr.Instance.LoadSprite("Equips", equipCfg.Icon);
            var slotSprite = await SpriteAtlasMgr.Instance.LoadSprite("Equips", GetEquipSlot(equip.slot));
            var slotRareSprite = await SpriteAtlasMgr.Instance.LoadSprite("Equips", GetEquipSlotRare(equip.rare));
            // A refresh meanwhile with another template or rarity loads its own sprites, and one
            // with none keeps the root hidden; one with the same template and rarity uses these.
            if (_equipData == null || _equipData.tid != equip.tid || _equipData.rare != equip.rare)
                return;
            _icon.sprite = iconSprite;
            _slot.sprite = slotSprite;
            _slotRare.sprite = slotRareSprite;
            // Only the item image takes its native size; the slot images keep their rects.
            _icon.SetNativeSize();
            _root.SetActive(true);
        }
        
        async void SetRare(string atlas, EquipmentDef equipCfg)
        {
            _rare.sprite = await SpriteAtlasMgr.Instance.LoadSprite(atlas, GetEquipRare(equipCfg.Quality));
            _rare.SetNativeSize();            
            // The tiers marked +1 and +2 in GetEquipRare get their frame moved 16 units down; all
            // others sit at the origin.
            switch ((Equipment.RareLevel)equipCfg.Quality)
            {
                case Equipment.RareLevel.Five:
                case Equipment.RareLevel.Six:
                case Equipment.RareLevel.Eight:
                case Equipment.RareLevel.Nine:
                case Equipment.RareLevel.Eleven:
                case Equipment.RareLevel.Twelve:
                    _rare.GetComponent<RectTransform>().localPosition = new Vector3(0f, -16f);
                    break;
                default:
                    _rare.GetComponent<RectTransform>().localPosition = Vector3.zero;
                    break;
            }
        }

        public Graphic GetTargetGraphic()
        {
            return _click.targetGraphic;
        }

        /// <summary>
        /// Replaces every listener, including OnClick, so the equipment dialog no longer opens from
        /// this icon.
        /// </summary>
        public void SetClickHandler(UnityAction handler)
        {
            _click.onClick.RemoveAllListeners();
            _click.onClick.AddListener(handler);
        }

        /// <summary>
        /// The int overloads cast to the enum, so values outside it take the fallback result.
        /// </summary>
        public static string GetEquipRare(int rare)
        {
            return GetEquipRare((Equipment.RareLevel)rare);
        }

        public static string GetEquipRare(Equipment.RareLevel rare)
        {
            // Returned for any value not listed below.
            string atlasName = "weap-slot-empty";
            switch (rare)
            {
                case Equipment.RareLevel.One:// 白
                    atlasName = "icon-box-white";
                    break;
                case Equipment.RareLevel.Two:// 绿
                    atlasName = "icon-box-green";
                    break;
                case Equipment.RareLevel.Three:// 蓝
                    atlasName = "icon-box-blue";
                    break;
                case Equipment.RareLevel.Four:// 紫
                    atlasName = "icon-box-purple";
                    break;
                case Equipment.RareLevel.Five:// 紫+1
                    atlasName = "icon-box-purple-01";
                    break;
                case Equipment.RareLevel.Six:// 紫+2
                    atlasName = "icon-box-purple-02";
                    break;
                case Equipment.RareLevel.Seven:// 橙
                    atlasName = "icon-box-orange";
                    break;
                case Equipment.RareLevel.Eight:// 橙+1
                    atlasName = "icon-box-orange-01";
                    break;
                case Equipment.RareLevel.Nine:// 橙+2
                    atlasName = "icon-box-orange-02";
                    break;
                case Equipment.RareLevel.Ten:// 红
                    atlasName = "icon-box-red";
                    break;
                case Equipment.RareLevel.Eleven:// 红+1
                    atlasName = "icon-box-red-01";
                    break;
                case Equipment.RareLevel.Twelve:// 红+2
                    atlasName = "icon-box-red-02";
                    break;
            }
            return atlasName;
        }

        public static string GetEquipSlot(int slot)
        {
            return GetEquipSlot((Equipment.SlotType)slot);
        }

        public static string GetEquipSlot(Equipment.SlotType slot)
        {
            switch (slot)
            {
                case Equipment.SlotType.Arms: // 武器 (剑)
                    return "type-arms";
                case Equipment.SlotType.Belt: // 腰带 (腰带)
                    return "type-belt";
                case Equipment.SlotType.Necklace: //项链(项链)
                    return "type-necklace";
                case Equipment.SlotType.Clothes: //衣服
                    return "type-clothes";
                case Equipment.SlotType.Glove: //手套
                    return "type-glove";
                case Equipment.SlotType.Shoe: //鞋
                    return "type-shoe";
            }
            // Unknown slots give an empty name.
            return "";
        }

        public static string GetEquipSlotRare(int rare)
        {
            return GetEquipSlotRare((Equipment.RareLevel)rare);
        }

        public static string GetEquipSlotRare(Equipment.RareLevel rare)
        {
            switch (rare) 
            {
                // Purple, orange and red tiers share one slot frame per colour whatever their +1
                // or +2 step; for example, Eight and Nine both give "type-box-orange".
                case Equipment.RareLevel.One:// 白
                    return "type-box-white";
                case Equipment.RareLevel.Two:// 绿
                    return "type-box-green";
                case Equipment.RareLevel.Three:// 蓝
                    return "type-box-bule";
                case Equipment.RareLevel.Four:// 紫
                case Equipment.RareLevel.Five:// 紫+1
                case Equipment.RareLevel.Six:// 紫+2
                    return "type-box-purple";
                case Equipment.RareLevel.Seven:// 橙
                case Equipment.RareLevel.Eight:// 橙+1
                case Equipment.RareLevel.Nine:// 橙+2
                    return "type-box-orange";
                case Equipment.RareLevel.Ten:// 红
                case Equipment.RareLevel.Eleven:// 红+1
                case Equipment.RareLevel.Twelve:// 红+2
                    return "type-box-red";
            }
            return string.Empty;
        }
    }
}
