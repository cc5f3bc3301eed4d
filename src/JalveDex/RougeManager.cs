/*
 * Decides from the unlock control and the season save data whether a fleet's equipment is
 * unlocked.
 */
using JalveDex;
using GHGame;
using UnityEngine;

namespace JalveDex
{
    public partial class RougeManager
    {
        public static bool IsEquipUnLockFleet(int nFleetId)
        {
            UnLockDrawCtrl.GetInstance().UMNotUnLock(out int nLockType);
            // An SS_UNLOCK_PLAYER lock type returns false before the save data is consulted.
            if (nLockType == SSDefine.SS_UNLOCK_PLAYER)
            {
                return false;
            }
            m_stSeasonSaveInfo.nCharacterList.TryGetValue(nFleetId, out int nLockState);
            if (nLockState >= (int) CharacterState.CharacterState_UnLock)
            {
                return true;
            }

            return false;
        }
    }
}
