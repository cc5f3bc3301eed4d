/*
 * Defines the Mirror network messages for match rooms: ServerMatchMessage carries an operation, a
 * match id and a uid, while ClientMatchMessage carries an operation plus error text, a match list
 * and a player list. The byte-backed operation enums keep each value to one byte. MatchInfo and
 * PlayerInfo are plain serializable records that fill the client message arrays, and RoomStatus
 * lists a room's states from WaitInit to GameOver.
 */
using System;
using Mirror;

namespace Battle
{
    public struct ClientMatchMessage : NetworkMessage
    {
        public ClientMatchOperation clientMatchOperation;
        public string matchId;
        public string errorMessage;
        public MatchInfo[] matchInfos;
        public PlayerInfo[] playerInfos;
    }

    public enum ClientMatchOperation : byte
    {
        None = 0,
        List = 1,
        Created = 2,
        Cancelled = 3,
        Joined = 4,
        Departed = 5,
        UpdateRoom = 6,
        Started = 7,
        Error = 8,
    }

    [Serializable]
    public struct MatchInfo
    {
        public string matchId;
        /// <summary>
        /// Byte counts, so a match can report at most 255 players.
        /// </summary>
        public byte players;
        public byte maxPlayers;
    }

    [Serializable]
    public struct PlayerInfo
    {
        public int playerIndex;
        public bool ready;
        public string matchId;
        public long playerUid;
    }

    public enum RoomStatus
    {
        WaitInit = 0,
        Waiting = 1,
        Ready = 2,
        Fighting = 3,
        Finished = 4,
        GameOver = 5,
    }

    public struct ServerMatchMessage : NetworkMessage
    {
        public ServerMatchOperation serverMatchOperation;
        public string matchId;
        public long uid;
    }

    public enum ServerMatchOperation : byte
    {
        None = 0,
        Create = 1,
        Cancel = 2,
        Start = 3,
        Join = 4,
        Leave = 5,
        Ready = 6,
        CreatePartner = 7,
    }
}
