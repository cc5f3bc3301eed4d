using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Battle
{
    /// <summary>
    /// Scene slots for the battle rooms: each room gets its own additive scene, numbered by the
    /// lowest free index (BattleRoom turns the index into its Y band).
    /// </summary>
    public class BattleSceneManager
    {
        public static BattleSceneManager Instance { get; } = new BattleSceneManager();

        private readonly Dictionary<int, Scene> m_usedScenes = new Dictionary<int, Scene>();

        public int UsedSceneCount => m_usedScenes.Count;

        public Scene AllocScene(out int sceneIndex)
        {
            sceneIndex = 0;
            while (m_usedScenes.ContainsKey(sceneIndex)) sceneIndex++;
            Scene scene = SceneManager.CreateScene($"BattleScene_{sceneIndex}");
            m_usedScenes.Add(sceneIndex, scene);
            Debug.Log($"[BattleSceneManager] scene slot {sceneIndex} allocated: {scene.name}");
            return scene;
        }

        public void ReleaseScene(int sceneIndex)
        {
            if (!m_usedScenes.Remove(sceneIndex, out Scene scene))
            {
                Debug.LogWarning($"[BattleSceneManager] scene slot {sceneIndex} is not in use");
                return;
            }
            SceneManager.UnloadScene(scene);
            Debug.Log($"[BattleSceneManager] scene slot {sceneIndex} released");
        }
    }
}
