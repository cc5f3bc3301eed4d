/*
 * Holds the three raffle panels, which are the gold, diamond and diamond-pro draws, under the
 * "Content" node. It binds each panel to its child object once in ParseComponent. Each Refresh
 * calls Show on all three, in that order.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class ShopRaffle : UIBaseView
    {
        private RectTransform _content;

        private ShopRaffleGold _shopRaffleGold;
        private ShopRaffleDiamond _shopRaffleDiamond;
        private ShopRaffleDiamondPro _shopRaffleDiamondPro;
        
        protected override void ParseComponent()
        {
            _content = Find<RectTransform>("Content");
            _shopRaffleGold = new ShopRaffleGold() { };
            // Each panel needs its display object before Show is called, so this binding must stay
            // in ParseComponent.
            _shopRaffleGold.SetDisplayObject( Find("Content/ShopRaffleGold"));
            
            _shopRaffleDiamond = new ShopRaffleDiamond() { };
            _shopRaffleDiamond.SetDisplayObject( Find("Content/ShopRaffleDiamond"));
            
            _shopRaffleDiamondPro = new ShopRaffleDiamondPro() { };
            _shopRaffleDiamondPro.SetDisplayObject( Find("Content/ShopRaffleDiamondPro"));

        }
        
        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            _shopRaffleGold.Show();
            _shopRaffleDiamond.Show();
            _shopRaffleDiamondPro.Show();
        }
       
    }
    
    
}
