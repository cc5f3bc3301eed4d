// Stands in for the Unity engine's GameObject.scene: the scene a root object was created in or moved to
// (SceneManagement/SceneManager.cs); a child is in its root's scene.
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed partial class GameObject
    {
        internal int m_SceneHandle = SceneManager.GetActiveScene().handle;

        public Scene scene
        {
            get
            {
                Transform root = transform;
                while (root.parent != null) root = root.parent;
                return new Scene(root.gameObject.m_SceneHandle);
            }
        }
    }
}
