/*
 * Level-up dialog. Refresh takes the reward list and the new level from its arguments. UpdateView
 * then draws the reward icons, grows the centre panel to fit them in rows, and writes the level
 * number and title. The claim button closes the dialog and then asks GuideModel to check the
 * DrawTips guide.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class LevelUpDialogView:AlertDialogView
    {
        private Button _btnClaim;
        private Text _level;
        private Text _levelUp;
        private RectTransform _center;
        private Text _txtTitle;
        private RectTransform _rewards;
        private List<ItemData> _rewardsData;
        private int _lv;

        public LevelUpDialogView() : base(UIConfig.uiLevelUpDialog)
        {
        }

        protected override void ParseComponent()
        {
            _btnClaim = Find<Button>("btnClaim");
            _level = Find<Text>("content/top/level");
            _levelUp = Find<Text>("content/top/levelUp");
            _center = Find<RectTransform>("content/center");
            _txtTitle = Find<Text>("content/center/top/txtTitle");
            _rewards = Find<RectTransform>("content/rewards");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnClaim, () =>
            {
                CloseAlert();
                GuideModel.Instance.CheckGuide(GuideId.DrawTips);
            });
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);

            // Callers must pass the reward list first and the level as an int second. A null list
            // skips the icons and the resizing but still sets the level texts.
            _rewardsData = (List<ItemData>)arg[0];
            _lv = (int)arg[1];
            
            UpdateView();
        }

        private async void UpdateView()
        {
            if (_rewardsData!=null)
            {
                foreach (Transform child in _rewards)
                {
                    Object.Destroy(child.gameObject);
                }
                
                for (int i = 0; i <  _rewardsData.Count; i++)
                {
                    // Each icon is awaited in turn, so the level texts below are written only
                    // after all icons exist.
                    var icon = await UIItemIcon.AddToParent(_rewards);
                    icon.Show(_rewardsData[i]);
                    icon.SetScale(0.75f);
                    _icons.Add(icon);
                }

                var size = _center.sizeDelta;

                // Rows are the count divided by 5, rounded up. For example, 7 rewards give
                // (7-1)/5+1 = 2 rows and a height of 2*180+200 = 560, while 5 rewards give 1 row
                // and 380. For an empty list, C# integer division of -1 by 5 gives 0, so one row
                // is still reserved.
                int line = (_rewardsData.Count - 1) / 5 + 1;
                
                _center.sizeDelta = new Vector2(size.x, line * 180+200);
            }
            _level.text = _lv.ToString();
            _txtTitle.text = LocationManager.FormatLanguage(3395, _lv);
        }

        private readonly List<UIItemIcon> _icons = new List<UIItemIcon>();

        public override void Dispose()
        {
            base.Dispose();
            foreach (var icon in _icons)
            {
                icon.Dispose();
            }
        }
    }
}
