/*
 * One skill card in the rogue choice dialog. Refresh stores the Rogue from arg[0] and UpdateView
 * fills its name, icon, next-level description, stars, type label and card background. Ultimate
 * skills use the max layout (_maxClick and _maxStar), others the normal layout (_click and _star);
 * both buttons call OnSelectClick, which adds the rogue to RogueModel and tracks the choice.
 */
using System.Collections.Generic;
using GameInit.Framework;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class RogueSelectItem : UIBaseView
    {
        private Button _click;
        private Button _maxClick;
        private Text _title;
        private Image _icon;
        private Text _des;
        private GameObject _star;
        private GameObject _star1;
        private GameObject _star2;
        private GameObject _star3;
        private GameObject _star4;
        private GameObject _star5;
        private GameObject _maxStar;
        private GameObject _star6;
        private GameObject _upSkill;
        private Image _upSkillIcon;
        private Image _typeIcon;
        private Text _typeText;

        /// <summary>
        /// Set by Refresh; UpdateView and OnSelectClick read it, so Refresh has to run before the
        /// card is clicked.
        /// </summary>
        private Rogue _rogue;
        private Image _headImage;
        protected override void ParseComponent()
        {
            _click = Find<Button>("click");
            _maxClick = Find<Button>("maxClick");
            _title = Find<Text>("title");
            _icon = Find<Image>("icon/icon");
            _des = Find<Text>("des");
            _star = Find("star");
            _star1 = Find("star/1/star1");
            _star2 = Find("star/2/star2");
            _star3 = Find("star/3/star3");
            _star4 = Find("star/4/star4");
            _star5 = Find("star/5/star5");
            _maxStar = Find("maxStar");
            _star6 = Find("maxStar/6/star6");
            _upSkill = Find("upSkill");
            _upSkillIcon = Find<Image>("upSkill/Text/upSkillIcon");
            _typeIcon = Find<Image>("typeIcon");
            _typeText = Find<Text>("typeIcon/typeText");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_click,OnSelectClick);
            ListenButton(_maxClick,OnSelectClick);
            // The head image is looked up under the normal click button, and UpdateView sets its
            // sprite whichever layout is shown.
            _headImage = _click.transform.Find<Image>("headIcon");
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            _rogue = (Rogue) arg[0];
            UpdateView();
        }

        //更新界面
        private async void UpdateView()
        {
            // A null rogue leaves the card as it was.
            if (_rogue != null)
            {
                var cfg = _rogue.GetConfig();
                _title.text = LocationManager.GetLanguage(cfg.Name);
                _icon.sprite = await Singleton<SpriteAtlasMgr>.Instance.LoadSprite("Skills",cfg.Icon);
                // SetNativeSize runs after the await, so the icon takes the loaded sprite's own
                // size.
                _icon.SetNativeSize();
                // The description comes from a Rogue one level above the current one: a level 2
                // rogue shows its level 3 text.
                var nextRogue = new Rogue(_rogue.ID, _rogue.Level+1);
                _des.text = LocationManager.FormatLanguage(1046, 
                    LocationManager.GetLanguage(nextRogue.GetLevelConfig().Description));

                var isMax = _rogue.IsUltimateSkill();
                // Ultimate skills have a single star that shows once Level is at least 1.
                if (isMax)
                {
                    var stars = new List<GameObject>()
                    {
                        _star6
                    };
                    for (int i = 0; i < stars.Count; i++)
                    {
                        stars[i].SetActive(i + 1 <= _rogue.Level);
                    }
                }
                else
                {
                    var stars = new List<GameObject>()
                    {
                        _star1,
                        _star2,
                        _star3,
                        _star4,
                        _star5

                    };
                    // Normal skills light star i+1 once Level reaches it: Level 3 lights stars 1
                    // to 3 and hides 4 and 5.
                    for (int i = 0; i < stars.Count; i++)
                    {
                        stars[i].SetActive(i + 1 <= _rogue.Level);
                    }
                }
              

                _maxClick.gameObject.SetActive(isMax);
                _maxStar.gameObject.SetActive(isMax);
                _click.gameObject.SetActive(!isMax);
                _star.gameObject.SetActive(!isMax);

                // This one rogue ID hides the star row even in the normal layout.
                if (_rogue.ID == 60028)
                {
                    _star.gameObject.SetActive(false);
                }
                
                // An unrecognised type keeps language ID 0 and empty sprite names.
                int typeLang = 0;
                string typeIcon = string.Empty;
                string clickIcon = string.Empty;
                switch ((RogueType)cfg.Type)
                {
                    case RogueType.Active:
                        typeLang = 1044;
                        typeIcon = "skill-label-3";
                        clickIcon = "choose-three-bg-03";
                        break;
                    case RogueType.Hand:
                        typeLang = 1043;
                        typeIcon = "skill-label-1";
                        clickIcon = "choose-three-bg-01";
                        break;
                    case RogueType.Weapon:
                        typeLang = 1045;
                        typeIcon = "skill-label-2";
                        clickIcon = "choose-three-bg-02";
                        break;
                }
                _typeText.SetLanguageID(typeLang);
                // Both sprites come from the "Battle2" atlas and are awaited one after the other.
                _typeIcon.sprite = await Singleton<SpriteAtlasMgr>.Instance.LoadSprite("Battle2",typeIcon);
                _headImage.sprite = await Singleton<SpriteAtlasMgr>.Instance.LoadSprite("Battle2",clickIcon);
            }
        }

        private void OnSelectClick()
        {
            // The rogue is added first, so the count sent to analytics is read after the addition.
            DataModelBase<RogueModel>.Instance.AddRouge(_rogue);
            string name = LocationManager.GetLanguage(_rogue.GetConfig().Name);
            // The tracked name is the localized name in the language in use.
            DataModelBase<AnalyticsModel>.Instance.TrackSelectSkill(name, DataModelBase<RogueModel>.Instance.GetCurrRoguesCount(), Singleton<MonsterCreatorMgr>.Instance.GetBattleLevel());
        }
    }
}
