/*
 * Holds string constants for seven dialog prefab names, and each value spells its field's
 * identifier exactly, so the constant and the text it yields read the same.
 */
namespace GameHotfix.Framework
{
    /// <summary>
    /// Dialog prefab names.
    /// </summary>
    public static class UIConfig
    {
        public const string uiIdleDialog = "uiIdleDialog";
        public const string uiIdleSweepDialog = "uiIdleSweepDialog";
        public const string uiLevelUpDialog = "uiLevelUpDialog";
        public const string uiPauseDialog = "uiPauseDialog";
        public const string uiPowerDialog = "uiPowerDialog";
        public const string uiRaffleInfoDialog = "uiRaffleInfoDialog";
        public const string uiRecoverDialog = "uiRecoverDialog";
    }
}
