/*
 * Declares three interfaces for a roguelike level: test-mode queries and grants, shop reward
 * countdown and refresh, and a random-drop countdown.
 */
using OneOf;
using ZLogger;
using JalveDex;

namespace JalveDex
{
    #region Interface

    /// <summary>
    /// Rouge关卡测试接口
    /// </summary>
    public interface IRougeTestInterface
    {
        bool isInitFinish();

        bool isTestMode();

        bool GetAllSkill();

        bool GetAllEquip();

        bool GetAllScree();
    }

    /// <summary>
    /// Rouge关卡商品接口
    /// </summary>
    public interface IRougeShopInterface
    {
        int GetNextRewardCountDown(); //ms for client display;

        bool RefreshShopReward(bool isGetNow);
    }

    /// <summary>
    /// Rouge关卡随机掉落接口
    /// </summary>
    public interface IRougeRamdomExpInterface
    {
        int GetNextRampleCountDown();
    }

    #endregion
}
