/*
 * Defines a shop event that carries an event type and a payload, plus two shop event-name
 * constants.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class ShopEvent : BaseEvent
    {
        public const string SHOP_GOODS_CHANGE = "shopGoodsChange";       
        public const string SHOP_KEYGLOF_CHANGE = "SHOP_KEYGLOF_CHANGE";       

        public ShopEvent(string type, object evtObject) : base(type, evtObject)
        {
        }
    }
}
