/*
 * Formats battle diagnostics as single log lines made of comma-separated key=value pairs. Line
 * joins a tag, a reason, optional context fragments and a message. The other helpers build those
 * fragments for rooms, game plays, targets, game objects, network identities and scenes. GamePlay
 * embeds Room and NetworkIdentity embeds Obj, and scene names and hashes go through SceneName and
 * Hash. Null inputs give placeholder text instead of throwing.
 */
namespace Battle
{
    public static class BattleLogContext
    {
        public static string Line(string tag, string reason, string message, params string[] contexts)
        {
            var builder = new System.Text.StringBuilder(256);
            builder.Append(tag);
            builder.Append(" reason=");
            // A null or empty reason is written as unknown, so every line still has a reason key.
            builder.Append(string.IsNullOrEmpty(reason) ? "unknown" : reason);
            for (var i = 0; i < contexts.Length; i++)
            {
                // Null or empty fragments are skipped, so callers can pass optional context. For
                // example, Line("[Hit]", null, "miss", "a=1", "", "b=2") gives "[Hit]
                // reason=unknown, a=1, b=2, msg=miss".
                if (string.IsNullOrEmpty(contexts[i]))
                {
                    continue;
                }

                builder.Append(", ");
                builder.Append(contexts[i]);
            }

            // The message always comes last and is left out when it is empty.
            if (!string.IsNullOrEmpty(message))
            {
                builder.Append(", msg=");
                builder.Append(message);
            }

            return builder.ToString();
        }

        public static string Room(BattleRoom room)
        {
            if (room == null)
            {
                return "roomId=null, sceneIndex=-1, scene=invalid, deltaY=0";
            }

            var roomData = room.roomData;
            return $"roomId={roomData?.roomId ?? "null"}, levelId={roomData?.levelId ?? 0}, status={room.m_status.ToString() ?? "null"}, sceneIndex={roomData?.sceneIndex ?? -1}, scene={SceneName(room.scene)}, deltaY={room.m_deltaY}";
        }

        public static string GamePlay(JalveDex.GamePlay gamePlay)
        {
            if (gamePlay == null)
            {
                return "gamePlayHash=0, roomId=null, scene=invalid";
            }

            return $"gamePlayHash={Hash(gamePlay)}, {Room(gamePlay.m_room)}";
        }

        public static string Target(string label, JalveDex.TargetableObj target)
        {
            if (target == null)
            {
                return $"{label}=null";
            }

            var partner = target as JalveDex.Partner;
            // Only Partner targets that have player data report a real uid; all other targets log
            // 0.
            var uid = (object)partner != null && partner.m_playerData != null ? partner.m_playerData.uid : 0L;
            // A target without a NetworkIdentity logs netId 0.
            var identity = target.GetComponent<Mirror.NetworkIdentity>();
            return $"{label}Name={target.name}, {label}Uid={uid}, {label}Cid={target.m_nCid}, {label}NetId={(identity != null ? identity.netId : 0):D}, {label}Scene={SceneName(target.gameObject.scene)}, {label}GamePlayHash={Hash(target.m_GamePlay)}";
        }

        public static string Obj(string label, UnityEngine.GameObject obj)
        {
            if (obj == null)
            {
                return $"{label}=null";
            }

            // As in Target, an object without a NetworkIdentity logs netId 0.
            var identity = obj.GetComponent<Mirror.NetworkIdentity>();
            return $"{label}Name={obj.name}, {label}NetId={(identity != null ? identity.netId : 0):D}, {label}Scene={SceneName(obj.scene)}, {label}InstanceId={obj.GetInstanceID()}";
        }

        public static string NetworkIdentity(string label, Mirror.NetworkIdentity identity)
        {
            if (identity == null)
            {
                return $"{label}=null";
            }

            return $"{label}NetId={identity.netId}, {Obj(label, identity.gameObject)}";
        }

        public static string Scene(UnityEngine.SceneManagement.Scene scene)
        {
            return $"scene={SceneName(scene)}, sceneValid={scene.IsValid()}";
        }

        public static string SceneName(UnityEngine.SceneManagement.Scene scene)
        {
            // An invalid scene is logged as invalid instead of by its name.
            return scene.IsValid() ? scene.name : "invalid";
        }

        public static int Hash(object obj)
        {
            // Null maps to 0, the same value the null GamePlay placeholder prints.
            return obj != null ? obj.GetHashCode() : 0;
        }
    }
}
