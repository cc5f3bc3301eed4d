/*
 * Displays one rogue skill. Refresh takes a Rogue, and UpdateView loads its icon sprite from the
 * skills atlas, sets the image to its native size, then shows the star row for its level. Ultimate
 * skills use the separate maxStar group with a single star, and other skills use the five-star
 * group. Only one of the two groups is visible at a time.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class SkillIcon : UIBaseView
    {
        private Image _skillIcon;
        private GameObject _star;
        private GameObject _star1;
        private GameObject _star2;
        private GameObject _star3;
        private GameObject _star4;
        private GameObject _star5;
        private GameObject _maxStar;
        private GameObject _star6;
        /// <summary>
        /// Set by Refresh. A null value leaves the view unchanged.
        /// </summary>
        private Rogue _rogue;
        

      
        protected override void ParseComponent()
        {
            _skillIcon = Find<Image>("icon/skillIcon");
            _star = Find("star");
            _star1 = Find("star/1/star1");
            _star2 = Find("star/2/star2");
            _star3 = Find("star/3/star3");
            _star4 = Find("star/4/star4");
            _star5 = Find("star/5/star5");
            _maxStar = Find("maxStar");
            _star6 = Find("maxStar/6/star6");
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            _rogue = (Rogue) arg[0];
            UpdateView();
        }

        private async void UpdateView()
        {
            if (_rogue!=null)
            {
                var cfg = _rogue.GetConfig();
                // The sprite loads asynchronously, so the stars below are only set after the load
                // finishes.
                _skillIcon.sprite = await GameInit.Framework.Singleton<SpriteAtlasMgr>.Instance.LoadSprite(AtlasConst.Skills,cfg.Icon);
                _skillIcon.SetNativeSize();

                var isMax = _rogue.IsUltimateSkill();
                if (isMax)
                {
                    var stars=new List<GameObject>
                    {
                        _star6,
                    };
                    for (int i = 0; i < stars.Count; i++)
                    {
                        // The single ultimate star shows when the level is 1 or more.
                        stars[i].SetActive(i+1<=_rogue.Level);
                    }
                }
                else
                {
                    var stars=new List<GameObject>
                    {
                        _star1,_star2,_star3,_star4,_star5
                    };
                    for (int i = 0; i < stars.Count; i++)
                    {
                        // Stars up to the level are shown. Level 3 shows stars 1 to 3 and hides 4
                        // and 5, and any level above 5 shows all five.
                        stars[i].SetActive(i+1<=_rogue.Level);
                    }
                }
                // Exactly one group is visible: maxStar for ultimate skills, the regular star row
                // otherwise.
                _maxStar.gameObject.SetActive(isMax);
                _star.gameObject.SetActive(!isMax);
            }
            
        }
    }
}
