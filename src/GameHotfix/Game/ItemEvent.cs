/*
 * Holds the ItemChange event name that ItemModel dispatches with the changed item.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class ItemEvent : BaseEvent
    {
        public const string ItemChange = "ItemChange";

        public ItemEvent(string type, object evtObject) : base(type, evtObject)
        {

        }
    }

   
}
