using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// The cover a jumping monster pushes players out of (its model's "MovePushPlayerCover" child):
    /// a player's own moves pass through it.
    /// </summary>
    public static class MonsterMovePushPlayerCover
    {
        public const string CoverName = "MovePushPlayerCover";

        public static bool IsIgnorableMovePushPlayerCover(Collider collider)
        {
            return collider != null && collider.gameObject.name == CoverName;
        }
    }
}
