/*
 * Event carrying a type string and a payload object; the constants name equipment notifications,
 * such as UpdateFuseItem, which WeaponsModel dispatches whenever the fuse selection changes.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class EquipEvent : BaseEvent
    {
        public const string DismantleEquip = "DismantleEquip";
        public const string OnBadgeChanged = "OnBadgeChanged";
        public const string UpdateWeapon = "UpdateWeapon";
        public const string UpdateFuseItem = "UpdateFuseItem";
        public const string UpdateEquipment = "UpdateEquipment";
        public const string UpdateHeroVisible = "UpdateHeroVisible";
        public const string OnFuseSuccess = "OnFuseSuccess";
        public EquipEvent(string type, object evtObject) : base(type, evtObject)
        {
        }
    }
}
