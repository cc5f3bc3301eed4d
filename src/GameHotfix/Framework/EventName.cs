using GameHotfix.Game;

namespace GameHotfix.Framework
{
    /// <summary>
    /// Event names under the names the dialogs use; the values are the models' own.
    /// </summary>
    public static class EventName
    {
        public const string ClaimIdleRewards = PlayerEvent.CLAIM_IDLE_REWARDS;
        public const string ClaimIdleSweepRewards = PlayerEvent.CLAIM_IDLE_SWEEP_REWARDS;
        public const string MapChange = MapEvent.MapChange;
        public const string IdleRedPointChange = MapEvent.IdleRedPointChange;
    }
}
