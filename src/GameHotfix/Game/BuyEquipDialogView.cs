/*
 * Shows one piece of equipment described by an ItemData, optionally with shop purchase controls.
 * Refresh takes the item, its place and a shop goods definition, builds an Equipment from the
 * config id, then fills the header, the rarity label, the attribute row and the buy section.
 * WeaponsModel's UpdateEquipment event redraws the header, and its DismantleEquip event closes the
 * dialog; RegisterEvent adds both listeners and UnRegisterEvent removes them. The buy button
 * checks the daily goods state through ShopModel again before buying, then applies the same
 * visibility rule that BuyInfo uses.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class BuyEquipDialogView : AlertDialogView
    {
        private Text _uiEquipName;
        private RectTransform _uiEquipIcon;
        private Image _uiAttributeIcon;
        private Text _uiAttributeName;
        private Text _textAttr;
        private Button _uiBtnClose;
        private Text _uiDescribeText;
        private Text _uiLevelText;
        private Text _leftUpText;
        private RectTransform _attr;

        private Button _btnBuyBtn;
        private Text _diamondCountText;
        private GameObject _diamondCountImage;

        private Text _purchasedText;

        public BuyEquipDialogView() : base("uiBuyEquipDialog")
        {
        }

        protected override void ParseComponent()
        {
            _uiEquipName = Find<Text>("root/Top/uiEquipName");
            _uiEquipIcon = Find<RectTransform>("root/Top/uiEquipIcon");
            _uiAttributeIcon = Find<Image>("root/Top/attribute/Image/uiAttributeIcon");
            _uiAttributeName = Find<Text>("root/Top/attribute/Image/uiAttributeName");
            _textAttr = Find<Text>("root/Top/attribute/textAttr");
            _uiBtnClose = Find<Button>("root/Top/uiBtnClose");
            _uiDescribeText = Find<Text>("root/Top/uiDescribe/uiDescribeText");
            _uiLevelText = Find<Text>("root/Top/uiLevelText");
            _leftUpText = Find<Text>("root/Top/leftTips/leftUpText");
            _attr = Find<RectTransform>("root/attr");

            _btnBuyBtn = Find<Button>("root/btnBuyBtn");
            _diamondCountText = Find<Text>("root/btnBuyBtn/diamondCountText");
            _diamondCountImage = Find("root/btnBuyBtn/diamondCountImage");

            _purchasedText = Find<Text>("root/purchasedText");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_uiBtnClose, CloseAlert);
            ListenButton(_btnBuyBtn, OonBuyClick);
        }

        protected override bool Stack() => false;

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            // Each listener added here must be removed by UnRegisterEvent using the same method
            // group, or a closed dialog would keep receiving WeaponsModel events.
            WeaponsModel.Instance.AddEventListener("UpdateEquipment", OnUpdateEquipment);
            WeaponsModel.Instance.AddEventListener("DismantleEquip", OnDismantleEquip);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            WeaponsModel.Instance.RemoveEventListener("UpdateEquipment", OnUpdateEquipment);
            WeaponsModel.Instance.RemoveEventListener("DismantleEquip", OnDismantleEquip);
        }

        private void OnDismantleEquip(BaseEvent a)
        {
            // Any dismantle reported by WeaponsModel closes this dialog, whichever equipment it
            // concerned.
            DoCloseAlert();
        }

        private void OnUpdateEquipment(BaseEvent evt)
        {
            var equipment = (Equipment) evt.EventObj;
            // No uid check is applied here, unlike EquipDialogView, so every UpdateEquipment event
            // redraws from _equipData.
            UpdateView();
        }

        /// <summary>
        /// These are set by Refresh; _itemPlace and _shopGoodsCfg persist across calls, so a later
        /// Refresh with fewer arguments keeps the earlier values.
        /// </summary>
        private ItemData _itemData;
        private UIItemIcon _eIcon;
        private Equipment _equipData;
        private ShopGoodsDef _shopGoodsCfg;
        private ItemPlace _itemPlace;

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // arg[0] is required and must be an ItemData; arg[1] and arg[2] are read only when
            // present.
            _itemData = (ItemData) arg[0];
            if (arg.Length > 1) _itemPlace = (ItemPlace) arg[1];
            if (arg.Length > 2) _shopGoodsCfg = (ShopGoodsDef) arg[2];

            var cfg = EquipmentConfig.Get(_itemData.ConfigID);
            // A new Equipment is built from the config id with uid 0 rather than looked up among
            // owned ones, so level, rarity and attributes come from that new object.
            _equipData = new Equipment(_itemData.ConfigID, uid: 0);
            UpdateView();

            // These run as soon as UpdateView reaches its first await, so its awaited parts can
            // finish after these calls return.
            SetLeftUpText();
            InitAttributeItem();
            BuyInfo();
        }

        private UIAttributeItem _attributeItem;

        private async void InitAttributeItem()
        {
            foreach (Transform child in _attr)
            {
                Object.Destroy(child.gameObject);
            }

            _attributeItem = await UIAttributeItem.AddToParent(_attr);
            _attributeItem.Show(_equipData);
        }

        /// <summary>
        /// Rebuilds the header. Old icon children go to ResourceManager.CollectObj, then one new
        /// UIItemIcon is added. The icon, name and description come from the first dismantle
        /// output, not from the equipment config, so GetDismantleOutputs must return at least one
        /// item.
        /// </summary>
        private async void UpdateView()
        {
            foreach (Transform child in _uiEquipIcon)
            {
                ResourceManager.CollectObj(child.gameObject);
            }

            _eIcon = await UIItemIcon.AddToParent(_uiEquipIcon);
            var outputs = WeaponsModel.GetDismantleOutputs(_equipData);
            _eIcon.Show(outputs[0]);
            _eIcon.DisplayObject.transform.localScale = Vector3.one * 0.8f;
            ItemDef itemCfg = ItemConfig.Get(outputs[0].ConfigID);
            _uiEquipName.text = LocationManager.GetLanguage(itemCfg.Resname);

            _uiDescribeText.text = LocationManager.GetLanguage(itemCfg.Desc);
            var attributeIcon = "";
            // AttrKey "13" picks the sprite "sword" and "12" picks "life"; any other key leaves
            // the name empty.
            if (_equipData.GetEquipCfg().AttrKey == "13")
                attributeIcon = "sword";
            else if (_equipData.GetEquipCfg().AttrKey == "12")
                attributeIcon = "life";
            _uiAttributeIcon.sprite = await SpriteAtlasMgr.Instance.LoadSprite("uiEquipDialog", attributeIcon);
            _uiAttributeIcon.SetNativeSize();
            // Only the first attribute entry is displayed, because the unconditional break ends
            // the loop after one pass; an empty collection leaves both texts unchanged. Type 0
            // shows the raw value, e.g. " +5". Type 1 appends "%" to the raw value, so a stored 15
            // shows " +15%". Other types write nothing.
            var attr = _equipData.GetAttribution();
            foreach (var data in attr)
            {
                var cfg = AttributionConfig.Get(data.Key);
                switch (cfg.Type)
                {
                    case 0:
                        _textAttr.text = " +" + data.Value.ToString();
                        _uiAttributeName.text = LocationManager.GetLanguage(cfg.Name);
                        break;
                    case 1:
                        _textAttr.text = " +" + data.Value.ToString() + "%";
                        _uiAttributeName.text = LocationManager.GetLanguage(cfg.Name);
                        break;
                    default:
                        break;
                }

                break;
            }

            // Example: at level 3 with LevelMAX 10, this shows the localized prefix followed by
            // "3/10".
            _uiLevelText.text = LocationManager.GetLanguage(1102) + _equipData.lv + "/" + _equipData.GetEquipCfg().LevelMAX;
        }

        /// <summary>
        /// Outside the shop, both the buy button and the purchased label are hidden. In the shop, a
        /// null goods definition returns early and leaves both as they were. A nonzero Diamond
        /// price is shown with the diamond image; otherwise the Gold price is shown without it.
        /// </summary>
        private void BuyInfo()
        {
            if (_itemPlace != ItemPlace.Shop)
            {
                _btnBuyBtn.gameObject.SetActive(false);
                _purchasedText.gameObject.SetActive(false);
            }
            else
            {
                if (_shopGoodsCfg == null)
                {
                    return;
                }

                if (_shopGoodsCfg.Diamond != 0)
                {
                    _diamondCountText.text = _shopGoodsCfg.Diamond.ToString();
                    _diamondCountImage.SetActive(true);
                }
                else
                {
                    _diamondCountText.text = _shopGoodsCfg.Gold.ToString();
                    _diamondCountImage.SetActive(false);
                }

                var itemData = ItemModel.GetRewards(_shopGoodsCfg.Rewards)[0];
                bool ok = ShopModel.Instance.IsDailyGoodsOk(_shopGoodsCfg);
                bool ads = ShopModel.Instance.IsDailyGoodsAds(_shopGoodsCfg);
                // With ok and not ads, only the button shows. With ok and ads, neither shows. With
                // not ok, only the purchased label shows.
                _btnBuyBtn.gameObject.SetActive(ok && !ads);
                _purchasedText.gameObject.SetActive(!ok);
                Debug.Log(ok + " " + ads);
            }
        }

        /// <summary>
        /// Ranks One to Three each have their own label text, while Four to Six, Seven to Nine and
        /// Ten to Twelve share one text per group. Other values leave the text unchanged.
        /// </summary>
        private void SetLeftUpText()
        {
            var rare = _equipData.rare;
            switch (rare)
            {
                case Equipment.RareLevel.One:
                    _leftUpText.text = LocationManager.GetLanguage(1113);
                    break;
                case Equipment.RareLevel.Two:
                    _leftUpText.text = LocationManager.GetLanguage(1114);
                    break;
                case Equipment.RareLevel.Three:
                    _leftUpText.text = LocationManager.GetLanguage(1115);
                    break;
                case Equipment.RareLevel.Four:
                case Equipment.RareLevel.Five:
                case Equipment.RareLevel.Six:
                    _leftUpText.text = LocationManager.GetLanguage(1116);
                    break;
                case Equipment.RareLevel.Seven:
                case Equipment.RareLevel.Eight:
                case Equipment.RareLevel.Nine:
                    _leftUpText.text = LocationManager.GetLanguage(1117);
                    break;
                case Equipment.RareLevel.Ten:
                case Equipment.RareLevel.Eleven:
                case Equipment.RareLevel.Twelve:
                    _leftUpText.text = LocationManager.GetLanguage(1118);
                    break;
            }
        }

        /// <summary>
        /// A null goods definition, or goods that are no longer available, shows tip 1017 instead
        /// of buying. After BuyDailyHero the state is queried again so the button and the label
        /// reflect the purchase right away.
        /// </summary>
        private void OonBuyClick()
        {
            if (_shopGoodsCfg != null && ShopModel.Instance.IsDailyGoodsOk(_shopGoodsCfg))
            {
                ShopModel.Instance.BuyDailyHero(_shopGoodsCfg);
                var ok = ShopModel.Instance.IsDailyGoodsOk(_shopGoodsCfg);
                var ads = ShopModel.Instance.IsDailyGoodsAds(_shopGoodsCfg);
                _btnBuyBtn.gameObject.SetActive(ok && !ads);
                _purchasedText.gameObject.SetActive(!ok);
            }
            else
            {
                UITipView.AddTips(1017);
            }
            
        }


        /// <summary>
        /// _eIcon and _attributeItem are assigned after awaits, so they may still be null when
        /// disposing before those loads finish.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _eIcon?.Dispose();
            _attributeItem?.Dispose();
        }
    }
}
