using System.Collections.Generic;
using Mirror;

namespace JalveDex
{
    /// <summary>
    /// The requests and replies of PartnerNetworkEntity.ClientCodeBase.cs (another client's code base, out of the
    /// build) that this server has a place for: the replies the run sends (their bodies are the
    /// client's), and the etch, pause and finish requests over the server's own helpers.
    /// </summary>
    public partial class PartnerNetworkEntity
    {
        [TargetRpc]
        public void TargetAddWeaponLibraryInfo(int pos, int dropId, bool result)
        {
        }

        [TargetRpc]
        public void TargetGetWeaponLibraryList(List<WeaponLibraryInfo> weaponLibraryInfoList)
        {
        }

        [TargetRpc]
        public void TargetOpenTakeWeaponLibrary(List<TakeWeaponLibraryInfo> weaponLibraryInfoList, int npcBornId)
        {
        }

        [TargetRpc]
        public void TargetTakeWeaponToGame(List<WeaponLibraryInfo> weaponLibraryInfoList, WeaponLibraryInfo takeWeaponLib, int npcBornId)
        {
        }

        [TargetRpc]
        public void TargetStopInput(bool stop)
        {
        }

        [TargetRpc]
        public void TargetStopCheckJump(bool stop)
        {
        }

        [TargetRpc]
        public void TargetUnLockModule(int unLockModuleId, int guidPlotId, int interfaceId)
        {
        }

        [TargetRpc]
        public void ShowNoRewardTip()
        {
        }

        [TargetRpc]
        public void TargetSetWeaponClipSize(int pos, int clipSize)
        {
        }

        [TargetRpc]
        public void TargetStartSaveData()
        {
        }

        [TargetRpc]
        private void TargetSmithEnhanceWeaponResult(bool result, int npcId, int weaponUniqueId, int newLevel)
        {
        }

        [TargetRpc]
        private void TargetSmithEtchWeaponResult(bool result, int npcId, int weaponUniqueId, int newRogueId, int newQuality)
        {
        }

        /// <summary>铁匠镶刻武器</summary>
        [Command]
        public void CmdSmithEtchWeapon(int npcId, int smithId, int weaponUniqueId)
        {
            if (m_partner == null || m_partner.m_pData.IsDeath())
            {
                TargetSmithEtchWeaponResult(false, npcId, weaponUniqueId, 0, 0);
                return;
            }
            bool result = TryApplySmithEtching(smithId, weaponUniqueId, out int newRogueId, out int newQuality);
            TargetSmithEtchWeaponResult(result, npcId, weaponUniqueId, newRogueId, newQuality);
        }

        /// <summary>战斗结算Command: the player ends the run for this reason.</summary>
        [Command]
        public void CmdGameFinished(FAUnitMode.GFReason nERea)
        {
            if (m_gamePlay?.m_game is FAUnitMode unitMode)
            {
                unitMode.GameFinished(nERea, false);
            }
        }

        /// <summary>The player pauses the run (nFromType names why: one pause bit each).</summary>
        [Command]
        public void CmdPauseGame(int nFromType)
        {
            m_gamePlay?.m_game?.OnPause(1 << nFromType);
        }

        [Command]
        public void CmdResume()
        {
            m_gamePlay?.m_game?.OnResume();
        }
    }
}
