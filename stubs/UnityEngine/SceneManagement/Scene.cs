// Stands in for the Unity engine's Scene: a handle to one loaded scene; the default value is no scene (IsValid false).
namespace UnityEngine.SceneManagement
{
    public partial struct Scene
    {
        internal readonly int m_Handle;

        internal Scene(int handle) => m_Handle = handle;

        public int handle => m_Handle;
        public string name => SceneManager.NameOf(m_Handle);
        public bool isLoaded => SceneManager.IsLoaded(m_Handle);

        public bool IsValid() => SceneManager.IsLoaded(m_Handle);

        public GameObject[] GetRootGameObjects() => SceneManager.RootsOf(m_Handle);

        public static bool operator ==(Scene lhs, Scene rhs) => lhs.m_Handle == rhs.m_Handle;
        public static bool operator !=(Scene lhs, Scene rhs) => lhs.m_Handle != rhs.m_Handle;
        public override bool Equals(object other) => other is Scene s && s.m_Handle == m_Handle;
        public override int GetHashCode() => m_Handle;
    }
}
