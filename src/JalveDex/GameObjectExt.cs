using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// Object helpers the rooms use: a component found or added, a transform's world position.
    /// </summary>
    public static class GameObjectExt
    {
        public static T GetOrAddComponent<T>(this GameObject go) where T : Component
        {
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        public static Vector3 GetPos(this Transform t)
        {
            return t.position;
        }
    }
}
