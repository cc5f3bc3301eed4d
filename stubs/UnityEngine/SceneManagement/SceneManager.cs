// Stands in for the Unity engine's SceneManager: scenes created at run time next to the first one (additively);
// unloading a scene destroys its objects. New objects go to the active scene, which is the first one.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static partial class SceneManager
    {
        static readonly Dictionary<int, string> s_Loaded = new Dictionary<int, string> { { 1, "Main" } };
        static int s_NextHandle = 1;

        public static int sceneCount => s_Loaded.Count;

        /// <summary>
        /// Fixed at handle 1, so once scene 1 is unloaded this gives an invalid scene; Unity makes
        /// another loaded scene active.
        /// </summary>
        public static Scene GetActiveScene() => new Scene(1);

        public static Scene CreateScene(string sceneName)
        {
            if (s_Loaded.ContainsValue(sceneName))
                throw new System.ArgumentException($"A scene named {sceneName} is already loaded.");
            s_Loaded.Add(++s_NextHandle, sceneName);
            return new Scene(s_NextHandle);
        }

        /// <summary>
        /// An unknown name finds key 0, so the scene is invalid, as in Unity.
        /// </summary>
        public static Scene GetSceneByName(string name) => new Scene(s_Loaded.FirstOrDefault(p => p.Value == name).Key);

        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            if (go.transform.parent != null || !scene.IsValid())
                throw new System.ArgumentException("Only a root object can move, and only to a loaded scene.");
            go.m_SceneHandle = scene.m_Handle;
        }

        public static bool UnloadScene(Scene scene)
        {
            if (!scene.IsValid() || s_Loaded.Count == 1) return false;
            foreach (GameObject go in RootsOf(scene.m_Handle)) Object.DestroyImmediate(go);
            return s_Loaded.Remove(scene.m_Handle);
        }

        internal static string NameOf(int handle) => s_Loaded.TryGetValue(handle, out string name) ? name : null;

        internal static bool IsLoaded(int handle) => s_Loaded.ContainsKey(handle);

        internal static GameObject[] RootsOf(int handle) =>
            PlayerLoop.s_GameObjects.Where(go => go.transform.parent == null && go.m_SceneHandle == handle).ToArray();
    }
}
