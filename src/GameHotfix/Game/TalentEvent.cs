/*
 * Event that carries talent data. It defines four event-type names, plus a position and a
 * TalentDef for the open-upgrade event. The second constructor fills Data and Position and passes
 * only the type to the base.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class TalentEvent : BaseEvent
    {
        public const string OpenTalentUpgrade = "OpenTalentUpgrade";
        public const string CloseTalentUpgrade = "CloseTalentUpgrade";
        public const string UpdateTalent = "UpdateTalent";
        public const string OnBadgeChanged = "OnBadgeChanged";

        public Vector3 Position;
        public TalentDef Data;

        public TalentEvent(string type, object evtObject) : base(type, evtObject)
        {
        }

        public TalentEvent(string type, TalentDef data, Vector3 vec) : base(type)
        {
            Data = data;
            Position = vec;
        }
    }
}
