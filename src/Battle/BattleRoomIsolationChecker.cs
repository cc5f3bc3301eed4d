using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Checks that a room stands alone: its object lives in its own valid scene and no other
    /// room shares that scene or its scene slot.
    /// </summary>
    public static class BattleRoomIsolationChecker
    {
        public static bool CheckRoomInitialized(BattleRoom room, string stage)
        {
            string problem = null;
            if (room.roomData == null) problem = "no room data";
            else if (!room.scene.IsValid()) problem = "invalid scene";
            else if (room.gameObject.scene != room.scene) problem = "room object outside its scene";
            else
            {
                foreach (BattleRoom other in BattleRoomManager.Instance.Rooms)
                {
                    if (other == room || other.roomData == null) continue;
                    if (other.scene == room.scene || other.roomData.sceneIndex == room.roomData.sceneIndex)
                    {
                        problem = $"shares its scene with room {other.roomData.roomId}";
                        break;
                    }
                }
            }

            if (problem != null)
            {
                Debug.LogError(BattleLogContext.Line("[RoomIsolation]", stage, problem, BattleLogContext.Room(room)));
                return false;
            }
            return true;
        }
    }
}
