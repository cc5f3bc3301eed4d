/*
 * Event carrying the "RogueSelect" type name and a payload through the shared BaseEvent
 * constructor.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class RogueEvent : BaseEvent
    {
        public const string RogueSelect = "RogueSelect";
        public RogueEvent(string type, object evtObject) : base(type, evtObject)
        {
        }
    }
}
