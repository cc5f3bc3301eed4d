/*
 * Holds fixed player-facing error text for the game kit as public static string arrays. There is
 * one array for each operation: orchard war, registration, account login, hall login, game login,
 * joining or leaving a game, card plays and item use.
 */
namespace GHGameKit
{
    /// <summary>
    /// Has only static members, so every reader shares the same arrays.
    /// </summary>
    public class ACResult
    {
        /// <summary>挣钱大赛通用返回值 
        /// </summary>
        public static string[] OrcharErrMsg = { "", "果园战争已开始新的周期", "当前没有激活的果园战争", "本日挑战次数已用完", "货币不足" };

        /// <summary>注册通用返回值
        /// </summary>
        public static string[] RegErrorMsg = { "", "数据库连接错误", "数据库写入出错", "注册账号已经存在", "没有空闲CID"};

        /// <summary>登录通用返回值 
        /// </summary>
        public static string[] LoginErrorMsg = { "", "账号不存在", "账号密码不匹配", "其他端正在登录" };

        /// <summary>玩家的登录回来时的错误码
        /// </summary>
        public static string[] LoginHallErr = { "", "大厅玩家不存在", "唯一标识符不正确" };

        /// <summary>在游戏中登录游戏的出错提示
        /// </summary>
        public static string[] LoginGameErr = { "", "登录的游戏不存在", "玩家没有加入当前游戏", "唯一标识符不正确" };

        /// <summary>玩家加入游戏的提示码
        /// </summary>
        public static string[] JoinGameErr = { "", "要加入的游戏不存在", "要加入的游戏人满了", "要坐下的座位已经有人了", "要求的财富值不够" };

        /// <summary>玩家退出来时的返回
        /// </summary>
        public static string[] ExitGameErr = { "", "正在游戏中，无法退出" };

        /// <summary>斗地主出牌的错误码
        /// </summary>
        public static string[] PutCardErr = { "", "没有要出的牌", "没有轮到", "新一轮开始不允许不出任何牌", "要出的牌不合法", "要出的与上一家的不是同一牌型", "要出的牌比上一家的小" };
        
        
        /// <summary>道具使用返回的错误码
        /// </summary>
        public static string[] ItemErr = { "", "物品不存在", "物品不足", "不可使用的物品" };
    }
}
