/*
 * Handles the CmdRoomOver command on the server: the static invoker refuses to run without an
 * active server, then passes control to the instance method, which calls GMFCurFA only when the
 * current game is an FAUnitMode.
 */
using Mirror;
using UnityEngine;


namespace JalveDex
{
    public partial class PartnerNetworkEntity : CharacterNetworkEntity
    {
        #region Commands

        // Command
        protected void UserCode_CmdRoomOver()
        {
            // Any other game type, or a null game, makes this command do nothing.
            if (m_gamePlay.m_game is FAUnitMode)
            {
                var v = m_gamePlay.m_game as FAUnitMode;
                v.GMFCurFA();
            }
        }

        protected static void InvokeUserCode_CmdRoomOver(NetworkBehaviour obj, NetworkReader reader, NetworkConnectionToClient senderConnection)
        {
            if (!NetworkServer.active)
            {
                Debug.LogError("Command CmdRoomOver called on client.");
                return;
            }
            ((PartnerNetworkEntity)obj).UserCode_CmdRoomOver();
        }
        #endregion

    }
}
