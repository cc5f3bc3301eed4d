/*
 * An event type for active-skill notifications, with constants for equip and view-update events
 * and an optional payload object.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
	public class ActiveSkillEvent : BaseEvent
	{
		public const string EquipActiveSkill = "EquipActiveSkill";

		public const string UpdateView = "UpdateView";

		public ActiveSkillEvent(string type, object evtObject) : base(type, evtObject)
		{
		}

		public ActiveSkillEvent(string type) : base(type)
		{
		}
	}
}
