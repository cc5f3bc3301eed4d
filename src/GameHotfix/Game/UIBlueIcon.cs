/*
 * Shows one equipment blueprint as an icon with a count and a tooltip. Refresh takes the Blueprint
 * as its first argument and hides the root when it is null. Otherwise it picks an Equips sprite
 * and a localized name and description by the blueprint's slot type. Tapping the button opens the
 * tooltip, and a touch begin on the touch node inside the tooltip closes it again. AddToParent
 * builds the view from the uiBlueIcon prefab under a given parent.
 */
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{

    public class UIBlueIcon : UIBaseView
    {
        private GameObject _root;
        private Image _icon;
        private Button _click;
        private Text _num;
        private GameObject _tipsImage;
        private Text _itemNameText;
        private Text _describeText;
        private RectTransform _touch;

        private Blueprint _blueprint;

        protected override void ParseComponent()
        {
            _root = Find("root");
            _icon = Find<Image>("root/icon");
            _click = Find<Button>("root/click");
            _num = Find<Text>("root/num");
            _tipsImage = Find("root/tipsImage");
            _itemNameText = Find<Text>("root/tipsImage/itemNameText");
            _describeText = Find<Text>("root/tipsImage/describeText");
            _touch = Find<RectTransform>("root/tipsImage/touch");
        }

        /// <summary>
        /// Write-only. Unity's bool test on _click skips the assignment when the button is missing
        /// or destroyed, e.g. before ParseComponent has run.
        /// </summary>
        public bool Interactable
        {
            set {
                if (_click)
                {
                    _click.interactable = value;
                }
            }
        }

        /// <summary>
        /// Wraps the generic base AddToParent with the uiBlueIcon prefab path and awaits the built
        /// view.
        /// </summary>
        public static async UniTask<UIBlueIcon> AddToParent(RectTransform parent)
        {
            return await AddToParent<UIBlueIcon>(ResPathUtils.GetUIPrefab("uiBlueIcon"), parent);
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_click, OnClick);
            // Needs a UITouchListener on the touch node; GetComponent returning null here would
            // throw when the handler is assigned.
            _touch.GetComponent<UITouchListener>().OnTouchBegin = x =>
            {
                _tipsImage.SetActive(false);
            };
            
        }

        private void OnClick()
        {
            _tipsImage.SetActive(true);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // arg[0] must be a Blueprint or null; calling with no arguments throws
            // IndexOutOfRangeException.
            _blueprint = (Blueprint)arg[0];
            UpdateView();
            SetTips();
        }

        /// <summary>
        /// async void: the sprite is assigned only when the load finishes. A count of 0 shows no
        /// text and 3 shows "x3". A slot type outside the six cases leaves png empty, and that
        /// empty name is still loaded.
        /// </summary>
        private async void UpdateView()
        {
            _root.SetActive(_blueprint != null);
            if (_blueprint == null) return;
            _num.text = _blueprint.num == 0 ? string.Empty : "x" + _blueprint.num;
            var png = "";
            switch (_blueprint.type)
            {
                case Equipment.SlotType.Arms:  //武器
                    png = "drawing-arms";
                    break;
                case Equipment.SlotType.Belt:  //腰带
                    png = "drawing-belt";
                    break;
                case Equipment.SlotType.Necklace:  //项链
                    png = "drawing-necklace";
                    break;
                case Equipment.SlotType.Clothes:  //衣服
                    png = "drawing-clothes";
                    break;
                case Equipment.SlotType.Shoe:  //鞋子
                    png = "drawing-shoe";
                    break;
                case Equipment.SlotType.Glove:  //手套
                    png = "drawing-glove";
                    break;
            }
            _icon.sprite = await SpriteAtlasMgr.Instance.LoadSprite("Equips", png);
        }

        /// <summary>
        /// Each slot type maps to a pair of language ids, name and description, e.g. Arms uses 3199
        /// and 3310. A slot type outside the six cases leaves both texts empty.
        /// </summary>
        private void SetTips()
        {
            if (_blueprint == null)
                return;
            var name = "";
            var desciption = "";
            switch (_blueprint.type)
            {
                case Equipment.SlotType.Arms:  //武器
                    name = LocationManager.GetLanguage(3199);
                    desciption = LocationManager.GetLanguage(3310);
                    break;
                case Equipment.SlotType.Belt:  //腰带
                    name = LocationManager.GetLanguage(3201);
                    desciption = LocationManager.GetLanguage(3312);
                    break;
                case Equipment.SlotType.Necklace:  //项链
                    name = LocationManager.GetLanguage(3200);
                    desciption = LocationManager.GetLanguage(3311);
                    break;
                case Equipment.SlotType.Clothes:  //衣服
                    name = LocationManager.GetLanguage(3203);
                    desciption = LocationManager.GetLanguage(3314);
                    break;
                case Equipment.SlotType.Shoe:  //鞋子
                    name = LocationManager.GetLanguage(3202);
                    desciption = LocationManager.GetLanguage(3313);
                    break;
                case Equipment.SlotType.Glove:  //手套
                    name = LocationManager.GetLanguage(3204);
                    desciption = LocationManager.GetLanguage(3315);
                    break;
            }
            _itemNameText.text = name;
            _describeText.text = desciption;
        }
    }
}
