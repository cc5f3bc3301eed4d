/*
 * String identifiers for modal boxes, held as compile-time constants in a sealed class.
 */
using UnityEngine;

namespace JalveDex
{
    public sealed class ModalBoxDefine
    {

        public const string FakeBuy = "Modal_Text_AndYesNo";

        public const string FakeDraw = "Modal_Gacha";

        public const string RougeLevelFailDialog = "Modal_RougeLevelFailDialog";
        public const string RougeLevelFailDialogTD = "Modal_RougeLevelFailDialogTD";

        public const string RougeWinDialog = "Modal_RougeWinDialog";



        /// <summary>
        /// Unlike most entries, ExitBattleModal, QuestionnaireModel and BattleChat have no Modal_
        /// prefix.
        /// </summary>
        public const string ExitBattleModal = "ExitBattleModal";

        public const string RougeWinDialogTD = "Modal_RougeWinDialogTD";
        public const string PVE_RewardDialog = "Modal_PVE_RewardDialog";
        /// <summary>
        /// The member name differs from its value, Modal_VideoPlayer; anything matching by string
        /// sees only the value.
        /// </summary>
        public const string RougePlayer = "Modal_VideoPlayer";

        public const string QuestionnaireModel = "QuestionnaireModel";

        public const string BattleChat = "BattleChat";
        

    }


}
