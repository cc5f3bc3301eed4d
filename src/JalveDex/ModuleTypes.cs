/*
 * Module name constants; each value equals its member name, except for ReOpen.
 */
using GHGame;

namespace JalveDex
{
    #region ModuleTypes
    public static class ModuleTypes
    {
        public const string Test = "Test";

        public const string oneKey = "oneKey";

        public const string Login = "Login";

        public const string Battle = "Battle";

        public const string Setting = "Setting";

        public const string Hall = "Hall";

        public const string Rogue = "Rogue";

        /// <summary>
        /// The value is ResumeOpen, so string lookups must use ResumeOpen, not ReOpen.
        /// </summary>
        public const string ReOpen = "ResumeOpen";

        public const string GM = "GM";

        public const string EquipGacha = "EquipGacha";
        
   }
    #endregion
}
