using System.Linq;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// One log line with a room's state at a stage of its life (join, start, teardown).
    /// </summary>
    public static class RoomSnapshotLogger
    {
        public static void LogSnapshot(string stage, BattleRoom room)
        {
            var roomData = room != null ? room.roomData : null;
            string players = roomData == null ? "" : string.Join("|", roomData.players.Keys.OrderBy(uid => uid));
            Debug.Log(BattleLogContext.Line(
                "[RoomSnapshot]",
                stage,
                null,
                BattleLogContext.Room(room),
                $"players={players}",
                $"connected={(room != null ? room.ConnectedPlayerCount : 0)}",
                $"agents={(room != null && room.playerAgents != null ? room.playerAgents.Count : 0)}",
                $"gamePlayHash={BattleLogContext.Hash(room != null ? room.gamePlay : null)}"));
        }

        /// <summary>
        /// After a room is released, checks that the room manager no longer holds it.
        /// </summary>
        public static void LogRoomReleaseValidation(string roomId)
        {
            bool stillHeld = BattleRoomManager.Instance.HasRoomId(roomId);
            string line = BattleLogContext.Line("[RoomSnapshot]", "RoomRelease", stillHeld ? "room still registered" : "released", $"roomId={roomId}",
                $"scenesInUse={BattleSceneManager.Instance.UsedSceneCount}");
            if (stillHeld) Debug.LogWarning(line); else Debug.Log(line);
        }
    }
}
