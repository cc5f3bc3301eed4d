/*
 * Holds integer message ids grouped into static classes by area (basic, common, game, hall, net
 * object, wealth), an end-reason code, a network environment enum and two callback delegates. The
 * same number recurs across groups: 1 is BASIC_UPDATE_LVL, CLT_REGISTER, UPDATE_POS,
 * WEALTH_UPDATE_COIN and LOGIC_END, so an id only has meaning together with its group. Because the
 * values are const, they are copied into compiled callers, and changing one needs those callers
 * rebuilt.
 */
namespace GHGameKit
{
    public static class BASIC_MSG
    {
        public const int BASIC_UPDATE_LVL = 1;
        public const int BASIC_UPDATE_EXP = 2;
    }

    public static class COMMON_MSG
    {
        public const int CLT_REGISTER = 1;
        public const int CLT_LOGIN = 2;
    }

    public enum ENetWorkType
    {
        Local = 0,
        Intranet = 1,
        PreExternal = 2,
        External = 3,
        Custom = 4,
    }

    public static class GAME_MSG
    {
        /// <summary>
        /// The values 10–12 also occur in HALL_MSG as CHANGE_CLT_SETTING, CLT_BASIC_MSGS and
        /// CLT_WEALTH_MSGS.
        /// </summary>
        public const int CREATE_NET_OBJ = 10;
        public const int DEL_NET_OBJ = 11;
        public const int NET_OBJ_MSG = 12;
        public const int INIT_GAME_DATA = 20000;
        public const int USER_JOIN_GAME = 20001;
        public const int USER_EXIT_GAME = 20002;
        public const int USER_TAKE_SEAT = 20010;
        public const int USER_STAND_UP = 20011;
        public const int USER_READY = 20012;
        public const int GAME_START = 20013;
        public const int USER_GET_CARD = 20100;
        public const int TURN_NEXT_USER = 20101;
        public const int USER_PUT_CARD = 20102;
        public const int GMAE_END = 20200;
        public const int MMO_CLT_READY_OK = 21000;
    }

    public static class GEND_REASON
    {
        public const int LOGIC_END = 1;
    }

    public static class HALL_MSG
    {
        public const int CHANGE_CLT_SETTING = 10;
        public const int CLT_BASIC_MSGS = 11;
        public const int CLT_WEALTH_MSGS = 12;
        public const int CLT_ITEM_MSGS = 13;
        public const int CLT_TASK_MSGS = 20;
        public const int HALL_KICK_USER = 100;
        public const int LOAD_USER_DATA = 101;
        public const int PMSG_CHANG_MP = 110;
        public const int CLT_CREATE_GAME = 200;
        public const int CLT_JOIN_GAME = 201;
        public const int CLT_CREATE_JOIN_GAME = 202;
        public const int UPDATE_FT_MAX_LVL = 210;
        public const int UPDATE_FT_INFO = 211;
    }

    public static class NET_OBJ_MSG
    {
        public const int UPDATE_POS = 1;
        public const int UPDATE_ROT = 2;
        public const int UPDATE_ANI = 10;
    }

    /// <summary>
    /// Takes a scene name together with its YooAsset SceneHandle.
    /// </summary>
    public delegate void SceLoadProcess(string sName, YooAsset.SceneHandle pAsyncState);

    /// <summary>
    /// global:: selects the root-namespace Message type rather than any Message inside GHGameKit.
    /// </summary>
    public delegate void SvrResMsgFun(global::Message msg);

    public static class WEALTH_MSG
    {
        public const int WEALTH_UPDATE_COIN = 1;
        public const int WEALTH_UPDATE_SCORE = 2;
        public const int WEALTH_UPDATE_IMAGE = 3;
        public const int WEALTH_UPDATE_ENERGY = 4;
    }
}
