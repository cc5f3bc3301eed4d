/*
 * Gives each dialog one static entry point. Each method constructs a fresh view and passes it,
 * with any arguments, to AlertDialogView.Launch or LaunchImmediate. The params-based methods
 * forward their untyped argument arrays unchanged, so the order and types callers pass must match
 * what each view reads. The string-based reward overloads parse the text with ItemModel.GetRewards
 * before launching. Sound, where needed, is started here after the launch call returns.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using GameInit.Framework;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public static class DialogManager
    {
        /// <summary>
        /// The args array is forwarded as-is, with no count or type checks.
        /// </summary>
        public static void ShowEquipDialog(params object[] args)
        {
            AlertDialogView.Launch<EquipDialogView>(new EquipDialogView(), args);
        }
        
        public static void ShowBuyEquipDialog(params object[] args)
        {
            AlertDialogView.Launch<BuyEquipDialogView>(new BuyEquipDialogView(), args);
        }
        
        public static void ShowFuseDialog(params object[] args)
        {
            AlertDialogView.LaunchImmediate<FuseDialogView>(new FuseDialogView(), args);
        }
        
        public static void ShowFuseAniDialog(params object[] args)
        {
            AlertDialogView.LaunchImmediate<FuseAniDialogView>(new FuseAniDialogView(), args);
        }
        
        public static void ShowReturnMaterialsDialogView(params object[] args)
        {
            AlertDialogView.LaunchImmediate<ReturnMaterialsDialogView>(new ReturnMaterialsDialogView(), args);
        }
        
        public static void ShowDismantleDialog(params object[] args)
        {
            AlertDialogView.LaunchImmediate<DismantleDialogView>(new DismantleDialogView(), args);
        }

        /// <summary>
        /// Rewards and place travel as two separate arguments; place defaults to an empty string
        /// when the caller gives none.
        /// </summary>
        public static void ShowRewardsDialog(List<ItemData> rewards, string place = "")
        {
            AlertDialogView.LaunchImmediate<RewardsDialogView>(new RewardsDialogView(), rewards, place);
        }
        
        /// <summary>
        /// Parses the reward text into an item list and then takes the list overload's path, so
        /// both overloads launch the same view the same way.
        /// </summary>
        public static void ShowRewardsDialog(string rewards, string place = "")
        {
            ShowRewardsDialog(ItemModel.GetRewards(rewards), place);
        }

        /// <summary>
        /// Parses rewards the same way as ShowRewardsDialog, then passes the item list and the
        /// level lv as the dialog's two arguments.
        /// </summary>
        public static void ShowLevelUpDialog(string rewards, int lv)
        {
            AlertDialogView.Launch<LevelUpDialogView>(new LevelUpDialogView(), ItemModel.GetRewards(rewards), lv);
        }

        /// <summary>
        /// The raffle type is the only argument the info dialog receives.
        /// </summary>
        public static void ShowRaffleInfoDialog(ShopRaffleType type)
        {
            AlertDialogView.LaunchImmediate<RaffleInfoDialogView>(new RaffleInfoDialogView(), type);
        }
        
        public static void ShowIdleDialog()
        {
            AlertDialogView.Launch<IdleDialogView>(new IdleDialogView());
        }
        
        public static void ShowIdleSweepDialog()
        {
            AlertDialogView.LaunchImmediate<IdleSweepDialogView>(new IdleSweepDialogView());
        }
        
        
        public static void ShowSettingDialog()
        {
            AlertDialogView.Launch(new SettingDialogView());
        }
        
        public static void ShowReturnDialog()
        {
            AlertDialogView.LaunchImmediate(new ReturnDialogView());
        }
        
        public static void ShowRecoverDialog()
        {
            AlertDialogView.Launch(new RecoverDialogView());
        }
        
        /// <summary>
        /// Plays the upgrade sound right after the select dialog's launch call returns, with both
        /// flags false.
        /// </summary>
        public static void ShowRogueSelectDialog()
        {
            AlertDialogView.LaunchImmediate(new RogueSelectDialogView());
            Framework.Singleton<SoundManager>.Instance.PlaySound("AU_upgrade", false, false);
        }
        public static void ShowPauseDialog()
        {
            AlertDialogView.Launch(new PauseDialogView());
        }
        

        public static void ShowPowerDialog()
        {
            AlertDialogView.Launch(new PowerDialogView());
        }
        
        /// <summary>
        /// Forwards args unchanged, like the other params-based dialogs.
        /// </summary>
        public static void ShowActiveSkillDialog(params object[] args)
        {
            AlertDialogView.Launch(new ActiveSkillDialogView(), args);
        }
        
        /// <summary>
        /// The victory and failure dialogs receive no arguments from here.
        /// </summary>
        public static void ShowVictoryDialog()
        {
            AlertDialogView.LaunchImmediate(new VictoryDialogView());
        }
        public static void ShowFailureDialog()
        {
            AlertDialogView.LaunchImmediate(new FailDialogView());
        }
        
    }
}
