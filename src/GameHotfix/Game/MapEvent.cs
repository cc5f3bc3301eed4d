/*
 * Event names for map changes and for the idle and box red-point changes, built on the framework
 * BaseEvent.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class MapEvent : BaseEvent
    {
        public const string MapChange = "MapChange";
        public const string IdleRedPointChange = "IdleRedPointChange";
        public const string BoxRedPointChange = "OnBoxRedPointChange";
        public MapEvent(string type, object evtObject) : base(type, evtObject)
        {

        }
    }
}
