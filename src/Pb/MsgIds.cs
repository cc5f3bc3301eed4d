/*
 * Protobuf message id enums, one per server module: battle, equip, game info, item, mail, task and
 * user data. Each enum has an unknown member at 0 and one route member. The route value differs
 * per enum, from 1 for UDATA to 7 for EQUIP. Requests sit mostly in the 100s and responses in the
 * 200s. OriginalName keeps each member's proto name, and Google.Protobuf uses it to map members to
 * and from their schema names. The numbers are wire values and must match the peer's schema.
 */
using Google.Protobuf.Reflection;

namespace Pb
{
    /// <summary>
    /// Most responses are their request plus 100, e.g. CsJoinMatchRoomReq 101 and
    /// CsJoinMatchRoomRes 201, but CsNotifyEnterBattleRes 204 has no request at 104.
    /// </summary>
    public enum BATTLE
    {
        /// <summary>
        /// Zero comes first because a protobuf enum's default is 0, so an unset field decodes as
        /// OrderBattleUnknown.
        /// </summary>
        [OriginalName("ORDER_BATTLE_UNKNOWN")] OrderBattleUnknown = 0,
        /// <summary>
        /// The route value of this module; the other enums use 1, 3, 4, 5, 6 and 7, so each route
        /// number appears once in this namespace.
        /// </summary>
        [OriginalName("CS_BATTLE_ROUTE")] CsBattleRoute = 2,
        [OriginalName("CS_JOIN_MATCH_ROOM_REQ")] CsJoinMatchRoomReq = 101,
        [OriginalName("CS_MATCH_ROOM_READY_REQ")] CsMatchRoomReadyReq = 102,
        [OriginalName("CS_ENTER_BATTLE_REQ")] CsEnterBattleReq = 103,
        [OriginalName("CS_BATTLE_LIST_REQ")] CsBattleListReq = 105,
        [OriginalName("CS_JOIN_MATCH_ROOM_RES")] CsJoinMatchRoomRes = 201,
        [OriginalName("CS_MATCH_ROOM_READY_RES")] CsMatchRoomReadyRes = 202,
        [OriginalName("CS_ENTER_BATTLE_RES")] CsEnterBattleRes = 203,
        [OriginalName("CS_NOTIFY_ENTER_BATTLE_RES")] CsNotifyEnterBattleRes = 204,
        [OriginalName("CS_BATTLE_LIST_RES")] CsBattleListRes = 205,
    }

    /// <summary>
    /// Requests 101–103 pair with responses 201–203 by adding 100.
    /// </summary>
    public enum EQUIP
    {
        [OriginalName("ORDER_EQUIP_UNKNOWN")] OrderEquipUnknown = 0,
        [OriginalName("CS_EQUIP_ROUTE")] CsEquipRoute = 7,
        [OriginalName("CS_GET_EQUIP_REQ")] CsGetEquipReq = 101,
        [OriginalName("CS_WEAR_EQUIP_REQ")] CsWearEquipReq = 102,
        [OriginalName("CS_UPGRAD_EQUIP_REQ")] CsUpgradEquipReq = 103,
        [OriginalName("CS_GET_EQUIP_RES")] CsGetEquipRes = 201,
        [OriginalName("CS_WEAR_EQUIP_RES")] CsWearEquipRes = 202,
        [OriginalName("CS_UPGRAD_EQUIP_RES")] CsUpgradEquipRes = 203,
    }

    /// <summary>
    /// Not every request has a response at plus 100 here: 106 and 108 have no 206 or 208.
    /// </summary>
    public enum GameInfo
    {
        [OriginalName("ORDER_GAMEINFO_UNKNOWN")] OrderGameinfoUnknown = 0,
        [OriginalName("CS_GAMEINFO_ROUTE")] CsGameinfoRoute = 6,
        [OriginalName("CS_GET_GAMEINFO_REQ")] CsGetGameinfoReq = 101,
        [OriginalName("CS_UP_MAIN_GAME_REQ")] CsUpMainGameReq = 102,
        /// <summary>
        /// The C# name is the proto name turned into PascalCase, so CS_Get_ORCHAR_WAR_REQ becomes
        /// CsGetOrcharWarReq.
        /// </summary>
        [OriginalName("CS_Get_ORCHAR_WAR_REQ")] CsGetOrcharWarReq = 104,
        [OriginalName("CS_START_ORCHAR_WAR_REQ")] CsStartOrcharWarReq = 105,
        [OriginalName("CS_ADD_CHANGE_HURT_REQ")] CsAddChangeHurtReq = 106,
        [OriginalName("CS_GM_UNLOCK_GAME_LVL_REQ")] CsGmUnlockGameLvlReq = 108,
        [OriginalName("CS_GET_GAMEINFO_RES")] CsGetGameinfoRes = 201,
        [OriginalName("CS_UP_MIAN_LVL_RES")] CsUpMianLvlRes = 202,
        [OriginalName("CS_UNLOCK_MAIN_LVL_RES")] CsUnlockMainLvlRes = 203,
        [OriginalName("CS_Get_ORCHAR_WAR_RES")] CsGetOrcharWarRes = 204,
        [OriginalName("CS_START_ORCHAR_WAR_RES")] CsStartOrcharWarRes = 205,
        [OriginalName("CS_ORCHAR_WAR_ERR_RES")] CsOrcharWarErrRes = 207,
    }

    /// <summary>
    /// CsUseItemReq 101 and CsAddItemReq 103 have no response at 201 or 203; the responses here
    /// start at 202.
    /// </summary>
    public enum ITEM
    {
        [OriginalName("ORDER_ITEM_UNKNOWN")] OrderItemUnknown = 0,
        [OriginalName("CS_ITEM_ROUTE")] CsItemRoute = 3,
        [OriginalName("CS_USE_ITEM_REQ")] CsUseItemReq = 101,
        [OriginalName("CS_CLEAR_ITEM_REQ")] CsClearItemReq = 102,
        [OriginalName("CS_ADD_ITEM_REQ")] CsAddItemReq = 103,
        [OriginalName("CS_CLEAR_ITEM_RES")] CsClearItemRes = 202,
        [OriginalName("CS_UPDATE_ITEM_RES")] CsUpdateItemRes = 204,
        [OriginalName("CS_ITEM_ERR_RES")] CsItemErrRes = 205,
    }

    /// <summary>
    /// Here each request 101–105 has a response at plus 100, 201–205.
    /// </summary>
    public enum MAIL
    {
        [OriginalName("ORDER_STATUS_UNKNOWN")] OrderStatusUnknown = 0,
        [OriginalName("CS_MAIL_ROUTE")] CsMailRoute = 4,
        [OriginalName("CS_GET_MAILLIST_REQ")] CsGetMaillistReq = 101,
        [OriginalName("CS_UPDATE_MAIL_REQ")] CsUpdateMailReq = 102,
        [OriginalName("CS_ADD_MAIL_REQ")] CsAddMailReq = 103,
        [OriginalName("CS_UNREAD_MAIL_REQ")] CsUnreadMailReq = 104,
        [OriginalName("CS_GET_MAILINFO_REQ")] CsGetMailinfoReq = 105,
        [OriginalName("CS_GETMAILLIST_RES")] CsGetmaillistRes = 201,
        [OriginalName("CS_UPDATE_MAIL_RES")] CsUpdateMailRes = 202,
        [OriginalName("CS_ADD_MAIL_RES")] CsAddMailRes = 203,
        [OriginalName("CS_UNREAD_MAIL_RES")] CsUnreadMailRes = 204,
        [OriginalName("CS_MAIL_INFO_RES")] CsMailInfoRes = 205,
    }

    /// <summary>
    /// Requests 101–106 and responses 201–209 do not pair one to one: 202, 205 and 206 are absent,
    /// and 207–209 have no request 100 below them.
    /// </summary>
    public enum TASK
    {
        [OriginalName("ORDER_TASK_UNKNOWN")] OrderTaskUnknown = 0,
        [OriginalName("CS_TASK_ROUTE")] CsTaskRoute = 5,
        [OriginalName("CS_UNLOCK_TASK_REQ")] CsUnlockTaskReq = 101,
        [OriginalName("CS_RECIEVE_TASK_REQ")] CsRecieveTaskReq = 102,
        [OriginalName("CS_UPDATE_TASK_STATE_REQ")] CsUpdateTaskStateReq = 103,
        [OriginalName("CS_UPDATE_TASK_CONDITION_REQ")] CsUpdateTaskConditionReq = 104,
        [OriginalName("CS_TASK_FAILED_REQ")] CsTaskFailedReq = 105,
        [OriginalName("CS_TASK_RESET_REQ")] CsTaskResetReq = 106,
        [OriginalName("CS_UNLOCK_TASK_RES")] CsUnlockTaskRes = 201,
        [OriginalName("CS_UPDATE_TASK_STATE_RES")] CsUpdateTaskStateRes = 203,
        [OriginalName("CS_UPDATE_TASK_CONDITION_RES")] CsUpdateTaskConditionRes = 204,
        [OriginalName("CS_TASK_RM_RES")] CsTaskRmRes = 207,
        [OriginalName("CS_UPDATE_END_TASK_RES")] CsUpdateEndTaskRes = 208,
        [OriginalName("CS_TASK_START_RES")] CsTaskStartRes = 209,
    }

    /// <summary>
    /// Login uses 100 and 200, below the 101 start of the other request ranges; responses 209–216
    /// have no request 100 below them.
    /// </summary>
    public enum UDATA
    {
        [OriginalName("ORDER_UDATA_UNKNOWN")] OrderUdataUnknown = 0,
        [OriginalName("CS_UDATA_ROUTE")] CsUdataRoute = 1,
        [OriginalName("CS_LOGIN_GATE_REQ")] CsLoginGateReq = 100,
        [OriginalName("CS_UPDATE_TOKEN_REQ")] CsUpdateTokenReq = 101,
        [OriginalName("CS_USERINFO_REQ")] CsUserinfoReq = 102,
        [OriginalName("CS_UPDATE_SETTING_REQ")] CsUpdateSettingReq = 105,
        [OriginalName("CS_UPDATE_MPARTNER_REQ")] CsUpdateMpartnerReq = 106,
        [OriginalName("CS_UPDATE_MLVL_REQ")] CsUpdateMlvlReq = 107,
        [OriginalName("CS_UNLOCK_MODULE_REQ")] CsUnlockModuleReq = 117,
        /// <summary>
        /// The one SS-prefixed member in this namespace; every other request and response name
        /// starts with CS.
        /// </summary>
        [OriginalName("SS_LOGIN_GATE_REQ")] SsLoginGateReq = 118,
        [OriginalName("CS_UPDATE_PARTNER_REQ")] CsUpdatePartnerReq = 119,
        [OriginalName("CS_LOGIN_GATE_RES")] CsLoginGateRes = 200,
        [OriginalName("CS_UPDATETOKEN_RES")] CsUpdatetokenRes = 201,
        [OriginalName("CS_USERINFO_RES")] CsUserinfoRes = 202,
        [OriginalName("CS_KICK_USER_RES")] CsKickUserRes = 203,
        [OriginalName("CS_NOCOMMONRESPONSE")] CsNocommonresponse = 204,
        [OriginalName("CS_UPDATE_MPARTNER_RES")] CsUpdateMpartnerRes = 206,
        [OriginalName("CS_UPDATE_MLVL_RES")] CsUpdateMlvlRes = 207,
        [OriginalName("CS_UNLOCK_MLVL_RES")] CsUnlockMlvlRes = 208,
        [OriginalName("CS_UPDATE_LVL_RES")] CsUpdateLvlRes = 209,
        [OriginalName("CS_UPDATE_EXP_RES")] CsUpdateExpRes = 210,
        [OriginalName("CS_UPDATE_SCORE_RES")] CsUpdateScoreRes = 211,
        [OriginalName("CS_UPDATE_ENERGY_RES")] CsUpdateEnergyRes = 212,
        [OriginalName("CS_UPDATE_IMAGE_RES")] CsUpdateImageRes = 213,
        [OriginalName("CS_UPDATE_COIN_RES")] CsUpdateCoinRes = 214,
        [OriginalName("CS_ADD_PARTNER_RES")] CsAddPartnerRes = 215,
        [OriginalName("CS_ADD_WEAPON_RES")] CsAddWeaponRes = 216,
        /// <summary>
        /// Pairs by the plus-100 rule with CsUpdatePartnerReq 119.
        /// </summary>
        [OriginalName("CS_UPDATE_PARTNER_RES")] CsUpdatePartnerRes = 219,
    }
}
