/*
 * Names the string event types dispatched by PlayerModel and its listeners, such as menu, language
 * and top-view changes, idle reward claims and red dot updates. The constructor passes a type and
 * payload through BaseEvent. PlayerModel raises TOP_VIEW_CHANGE and SHOW_SAKILL_POINT together.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class PlayerEvent : BaseEvent
    {
        public const string MAIN_MENU_CHANGE = "mainMenuChange";
        public const string LANGUAGE_CHANGE = "languageChange";
        public const string MAP_REWARDS_ROLLBACK = "mapRewardsRollback";
        public const string TOP_VIEW_CHANGE = "topViewChange";
        //空闲奖励领取
        public const string CLAIM_IDLE_REWARDS = "ClaimIdleRewards";

        //空闲奖励扫荡
        public const string CLAIM_IDLE_SWEEP_REWARDS = "ClaimIdleSweepRewards";
        //装备红点
        public const string RED_DOT_EQUIP = "RED_DOT_EQUIP";
        //商店红点
        public const string RED_DOT_SHOP = "RED_DOT_SHOP";
        //天赋红点
        public const string RED_DOT_TALENT = "RED_DOT_TALENT";
        //主动技能红点
        public const string RED_DOT_ActiveSkill = "RED_DOT_ActiveSkill";
        //刷新天赋点
        public const string SHOW_SAKILL_POINT = "SHOW_SAKILL_POINT";
        public PlayerEvent(string type, object evtObject) : base(type, evtObject)
        {
        }
    }
}
