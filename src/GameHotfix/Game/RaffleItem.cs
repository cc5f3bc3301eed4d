/*
 * One row of the raffle info list. Refresh takes a RaffleItemData, and UpdateView shows its rarity
 * text, its hit rate and its reward icons. RaffleInfoDialogView creates instances by cloning a
 * template display object and calling Show with the data.
 */
using System;
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace GameHotfix.Game
{
    public class RaffleItem: UIBaseView
    {
        private Text _weight;
        private Text _rare;
        private RectTransform _rewards;
        /// <summary>
        /// Set by Refresh. A null value leaves the row unchanged.
        /// </summary>
        private RaffleItemData _raffleItemData;
        protected override void ParseComponent()
        {
            _weight = Find<Text>("title/weight");
            _rare = Find<Text>("title/rare");
            _rewards = Find<RectTransform>("rewards");
        }
        
        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            _raffleItemData = (RaffleItemData) arg[0];
            UpdateView();
        }

        private async void UpdateView()
        {
            if (_raffleItemData!=null)
            {
                // Each of the four rarities maps to its own language id. Any other value leaves 0,
                // which is still passed to FormatLanguage.
                var rareText = 0;
                switch (_raffleItemData.Rare)
                {
                    case Equipment.RareLevel.One:
                        rareText = 1093;
                        break;
                    case Equipment.RareLevel.Two:
                        rareText = 1094;
                        break;
                    case Equipment.RareLevel.Three:
                        rareText = 1095;
                        break;
                    case Equipment.RareLevel.Four:
                        rareText = 1096;
                        break;
                }

                _rare.text = LocationManager.FormatLanguage(rareText);
                // HitRate is multiplied by 1000, rounded, then divided by 10. This scales it by
                // 100 and keeps one decimal place: 0.1234 becomes 123.4, rounds to 123, and shows
                // as 12.3.
                _weight.text = LocationManager.FormatLanguage(1092, Math.Round(_raffleItemData.HitRate*1000f)/10.0);
                foreach (Transform child in _rewards)
                {
                    Object.Destroy(child.gameObject);
                }
                
                // Icons are awaited in turn, keeping the reward order, and shown with
                // ItemPlace.Box.
                foreach (var itemData in _raffleItemData.Rewards)
                {
                    var icon = await UIItemIcon.AddToParent(_rewards);
                    icon.Show(itemData,ItemPlace.Box);
                    icon.SetScale(0.75f);;
                    _icons.Add(icon);
                }
            }
        }

        /// <summary>
        /// Disposed and cleared together with the row.
        /// </summary>
        private readonly List<UIItemIcon> _icons=new List<UIItemIcon>();

        public override void Dispose()
        {
            base.Dispose();
            foreach (var icon in _icons)
            {
                icon.Dispose();
            }
            _icons.Clear();
        }
    }
}
