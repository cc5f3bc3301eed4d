/*
 * Event whose type is one of the guide names GuideModel dispatches when a guide opens and when it
 * completes.
 */
using UnityEngine;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class GuideEvent : BaseEvent
    {
        public const string GUIDE_END = "guideOver";
        public const string GUIDE_START = "guideStart";

        public GuideEvent(string type, object evtObject) : base(type, evtObject)
        {

        }
    }
}
