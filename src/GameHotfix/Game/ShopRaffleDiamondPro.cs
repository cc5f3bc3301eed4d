/*
 * Runs the premium raffle panel. One purchase costs config 1003's amount of item 209003 and rolls
 * the Pro reward table ten times. All rolled rewards are merged into one list, granted together,
 * shown in one dialog and tracked as one analytics entry.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class ShopRaffleDiamondPro : UIBaseView
    {
        private Text _nameText;
        private Button _buyBtn;
        private Text _costText;
        private GameObject _diamond;
        private Button _btnInfo;

        
        protected override void ParseComponent()
        {
            _nameText = Find<Text>("name/nameText");
            _buyBtn = Find<Button>("buyBtn");
            _costText = Find<Text>("buyBtn/costText");
            _diamond = Find("buyBtn/costText/diamond");
            _btnInfo = Find<Button>("btnInfo");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_buyBtn, OnBuyClick);
            ListenButton(_btnInfo, () => DialogManager.ShowRaffleInfoDialog(ShopRaffleType.High));
        }
        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // Only the price is refreshed here. This panel has no timer and no ad path.
            _costText.text = ConstantConfig.Get(1003).Value.ToString();
        }
        private void OnBuyClick()
        {
            int needCost = ConstantConfig.Get(1003).Value;
            // If there is not enough of item 209003, it shows tip 1017 and nothing is spent or
            // rolled.
            if (ItemModel.CheckItemEnough(209003, needCost))
            {
                ItemModel.Instance.Cost(209003, needCost, "Box");
                List<ItemData> rewards = new List<ItemData>();
                // Each of the ten rolls parses its own reward string into ItemData and appends all
                // of its items, so the merged list can hold more than ten entries.
                for (int i = 0; i < 10; i++)
                {
                    List<ItemData> rwds = ItemModel.GetRewards(ShopModel.GetRaffleRewards(ShopRaffleType.Pro));
                    foreach (var a in rwds)
                    {
                        rewards.Add(a);
                    }
                }
                ItemModel.Instance.Add("Box", rewards);
                DialogManager.ShowRewardsDialog(rewards,"box03");
                // Builds "configId|count" for each reward, each followed by two spaces. For
                // example, two rewards give "5|1  7|2  ".
                string placement = "";
                foreach (var a in rewards)
                    placement += a.ConfigID + "|" + a.Count + "  ";
                AnalyticsModel.Instance.TrackReceiveBox("Diamond", placement);
            }
            else
            {
                UITipView.AddTips(1017);
            }
        }
        
    }
}
