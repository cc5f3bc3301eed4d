/*
 * Reward popup that can first play a chest-opening animation. Refresh takes the item list in
 * arg[0] and a place string in arg[1]: an empty place shows the rewards at once, a place
 * containing "box" hides the content, plays the matching chest's Spine "open" animation and
 * reveals the rewards 0.5 s into a DOTween sequence, and any other place shows nothing. Reward
 * icons appear one after another, and Claim and the tips stay off until the last one's delay has
 * passed. Claim closes the popup and runs the draw tips guide check; Dispose releases the icons
 * and shows the hero again.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using GameHotfix.Framework;
using GameInit.Framework;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class RewardsDialogView : AlertDialogView
    {
        private Button _btnClaim;
        private RectTransform _content;
        private RectTransform _center;
        private RectTransform _rewards;
        private RectTransform _tips;
        private GameObject _box1;
        private GameObject _box2;
        private GameObject _box3;
        private List<ItemData> _rewardsData;
        private string place;
        /// <summary>
        /// Every icon created by UpdateView; each is disposed in Dispose.
        /// </summary>
        private readonly List<UIItemIcon> _icons = new List<UIItemIcon>();

        public RewardsDialogView() : base("uiRewardsDialog")
        {
        }

        protected override void ParseComponent()
        {
            _btnClaim = Find<Button>("btnClaim");
            _content = Find<RectTransform>("content");
            _center = Find<RectTransform>("content/center");
            _rewards = Find<RectTransform>("content/rewards");
            _tips = Find<RectTransform>("content/tips");
            _box1 = Find("box/box1");
            _box2 = Find("box/box2");
            _box3 = Find("box/box3");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnClaim, () =>
            {
                CloseAlert();
                DataModelBase<GuideModel>.Instance.CheckGuide(GuideId.DrawTips);
                
            });
            // Claim starts disabled and the tips hidden; the timer set in UpdateView turns both on
            // after the last icon's delay.
            _btnClaim.enabled = false;
            _tips.gameObject.SetActive(false);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            _rewardsData = (List<ItemData>) arg[0];
            place = (string) arg[1];
            // The dialog's Canvas moves to the "Top" sorting layer so it draws above canvases on
            // lower layers.
            RectTransform.GetComponent<Canvas>().sortingLayerName = "Top";

            _box1.SetActive(place == "box01");
            // Each box's first child starts hidden and is switched on by OpenBox's 0.3 s callback.
            _box1.transform.GetChild(0).gameObject.SetActive(false);

            _box2.SetActive(place == "box02");
            _box2.transform.GetChild(0).gameObject.SetActive(false);

            _box3.SetActive(place == "box03");
            _box3.transform.GetChild(0).gameObject.SetActive(false);
            // A place such as "box04" contains "box" but matches no case in OpenBox, so no chest
            // animates while the rewards still appear after 0.5 s.
            if (place == "")
                UpdateView();
            else if (place.Contains("box"))
                OpenBox();
        }

        //更新界面
        private async void UpdateView()
        {
            if (_rewardsData != null)
            {
                foreach (Transform child in _rewards)
                {
                    UnityEngine.Object.Destroy(child.gameObject);
                }

                // Each icon gets a delay 250 larger than the one before: three rewards get 0, 250
                // and 500, and the timer below fires at 750.
                uint time = 0;
                for (int i = 0; i < _rewardsData.Count; i++)
                {
                    // Awaited one by one, so icons keep list order in the container.
                    UIItemIcon icon = await UIItemIcon.AddToParent(_rewards);
                    ItemData data = _rewardsData[i];
                    icon.SetScale(0.7f);
                    icon.Show(data,ItemPlace.Null,null,time);
                    _icons.Add(icon);
                    // The equipment effect is parented to the icon itself, so it moves with it.
                    AddEff(data,icon.RectTransform, Vector3.zero);
                    time += 250;
                }
                TimerHeap.AddTimer(time, 0, () =>
                {
                    _btnClaim.enabled = true;
                    _tips.gameObject.SetActive(true);
                });
                
            }
        }
        //开宝箱动画
        private void OpenBox()
        {
            // Stays null when place matches no case; PlaySpineAni then does nothing.
            SkeletonGraphic box = null;
            _content.gameObject.SetActive(false);
            var sequence = DOTween.Sequence();
            // Targeting the view's RectTransform ties the sequence to this view, so DOTween can
            // find or kill it by that target.
            sequence.SetTarget(RectTransform);
            switch (place)
            {
                // The first chest plays "AU_ordinary_open"; the other two share
                // "AU_advanced_open".
                case "box01":
                    box = _box1.GetComponent<SkeletonGraphic>();
                    sequence.InsertCallback(0.3f,(() =>
                    {
                        Singleton<SoundManager>.Instance.PlaySound("AU_ordinary_open");
                        _box1.transform.GetChild(0).gameObject.SetActive(true);
                    }));
                    break;
                case "box02":
                    box = _box2.GetComponent<SkeletonGraphic>();
                    sequence.InsertCallback(0.3f,(() =>
                    {
                        Singleton<SoundManager>.Instance.PlaySound("AU_advanced_open");
                        _box2.transform.GetChild(0).gameObject.SetActive(true);
                    }));
                    
                    break;
                case "box03":
                    box = _box3.GetComponent<SkeletonGraphic>();
                    sequence.InsertCallback(0.3f,(() =>
                    {
                        Singleton<SoundManager>.Instance.PlaySound("AU_advanced_open");
                        _box3.transform.GetChild(0).gameObject.SetActive(true);
                    }));
                    
                    break;
            }

            PlaySpineAni(box, 0, "open", false);
            // At 0.5 s, after the 0.3 s chest callback, the hidden content returns and the reward
            // icons start appearing.
            sequence.InsertCallback(0.5f, () =>
            {
                _content.gameObject.SetActive(true);
                UpdateView();
            });
        }
        
        
        /// <summary>
        /// An empty animation fades the track out over mixDuration instead of cutting it; a null
        /// graphic is ignored.
        /// </summary>
        public void StopSpineAni(SkeletonGraphic sg, int trackIndex, float mixDuration)
        {
            if (sg != null)
            {
                sg.AnimationState.SetEmptyAnimation( trackIndex, mixDuration);
            }
        }
        
        public void PlaySpineAni(SkeletonGraphic sg, int trackIndex, string animName, bool loop)
        {
            if (sg != null)
            {
                sg.AnimationState.SetAnimation( trackIndex, animName, loop);
            }
        }
        
        private void SortIcon()
        {
            // Up to three icons shift right by 3 minus the count; larger sets start at column 0.
            // Rows hold five columns, 190 apart across and 180 apart down, from (-360, 89). Two
            // icons get columns 1 and 2, x = -170 and 20; the sixth of seven lands at row 1,
            // column 0, at (-360, -91).
            int offX = _icons.Count <= 3 ? (3 - _icons.Count) : 0;
            for (int i = 0; i < _icons.Count; i++)
            {
                var row = i / 5;
                var col = i % 5 + offX;
                _icons[i].RectTransform.localPosition = new Vector3(-360 + 190 * col, 89 - 180 * row, 0);
            }
        }
        
        private void AddEff(ItemData itemData, Transform parent, Vector3 localPosi)
        {
            ItemDef itemConfig = itemData.GetConfig();
            // Only items whose item config has Type 1 get an effect; its colour comes from the
            // equipment config's Quality.
            var config = EquipmentConfig.Get(itemConfig.EquipId);
            if (itemConfig.Type == 1)
            {
                var effName = GetEquipEffName((Equipment.RareLevel)config.Quality);
                // The effect is scaled by 280 in the icon's local space.
                PlayerEff(effName, parent, localPosi, 280);
            }
        }
        private async void PlayerEff(string name, Transform parent, Vector3 localPosi, float scale)
        {
            var effGameObj = await ResourceManager.LoadAssetAsync<GameObject>(GameResPathUtils.GetEffectPrefab(name));
            GameObject eff = UnityEngine.Object.Instantiate<GameObject>(effGameObj);
            eff.transform.SetParent(parent);
            eff.transform.localPosition = localPosi;
            eff.transform.localScale = Vector3.one * scale;
            // Sibling index 0 makes the effect draw first, behind the icon's own graphics.
            eff.transform.SetSiblingIndex(0);
            
        }
        
        private string GetEquipEffName(Equipment.RareLevel r)
        {
            string effName = "eff_getEquip_";
            // Twelve rare levels fall into six colours: One white, Two green, Three blue, Four to
            // Six purple, Seven to Nine orange, Ten to Twelve red; e.g. Five gives
            // "eff_getEquip_purple", and any other value returns the bare prefix.
            switch (r)
            {
                case Equipment.RareLevel.One:
                    effName += "white";
                    break;
                case Equipment.RareLevel.Two:
                    effName += "green";
                    break;
                case Equipment.RareLevel.Three:
                    effName += "blue";
                    break;
                case Equipment.RareLevel.Four or Equipment.RareLevel.Five or Equipment.RareLevel.Six:
                    effName += "purple";
                    break;
                case Equipment.RareLevel.Seven or Equipment.RareLevel.Eight or Equipment.RareLevel.Nine:
                    effName += "orange";
                    break;
                case Equipment.RareLevel.Ten or Equipment.RareLevel.Eleven or Equipment.RareLevel.Twelve:
                    effName += "red";
                    break;
            }
            return effName;
        }

        public override void Dispose()
        {
            base.Dispose();
            foreach (var icon in _icons)
            {
                icon.Dispose();
            }

            // Dispose also makes the hero visible again through WeaponsModel.
            DataModelBase<WeaponsModel>.Instance.SetHeroVisible(true);
        }
    }
}
