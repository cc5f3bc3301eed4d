using System;

namespace JalveDex
{
    /// <summary>
    /// The game mode a room runs; DRCPNScene.m_nGameMode holds its number.
    /// </summary>
    public enum GameMode
    {
        None = 0,
        FAUnitMode = 1,
        OrchardWarMode = 2,
        GMMode = 3,
        GMModeTest = 4,
    }

    /// <summary>
    /// The room's stage as its clients see it (BattleRoomNetworkEntity.m_gamePlayStatus).
    /// </summary>
    public enum GamePlayStatus
    {
        None = 0,
        CreatePartner = 1,
        GameStart = 2,
        RpcOnGameFinished = 3,
        Transfering = 4,
        TargetEnterToNextFAWithConfig = 5,
    }

    /// <summary>
    /// The stage a game client reports for its player object (PartnerNetworkEntityUp.m_clientState).
    /// </summary>
    public enum NetworkClientState
    {
        None = 0,
        CreatePartner = 1,
        GameStart = 2,
    }

    public interface INetworkClientState
    {
        NetworkClientState ClientState { get; }
        bool IsClientStateDirty { get; }
        void ClearClientStateDirty();
    }

    /// <summary>
    /// Whether a game mode is running.
    /// </summary>
    public enum GameState
    {
        none = 0,
        ready = 1,
        run = 2,
        over = 3,
    }

    /// <summary>
    /// Loading steps still pending; several can be set at once.
    /// </summary>
    [Flags]
    public enum GameLoadState
    {
        None = 0,
        Scene = 1 << 0,
        Config = 1 << 1,
        Partner = 1 << 2,
        Monster = 1 << 3,
    }

    /// <summary>
    /// Where the trial run's energy pre-charge stands.
    /// </summary>
    public enum RewardEnergyPreCostState
    {
        NotStarted = 0,
        Charged = 1,
        NotRequired = 2,
    }
}
