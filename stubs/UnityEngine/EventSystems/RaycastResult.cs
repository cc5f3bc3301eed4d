// Stand-in for UnityEngine.EventSystems.RaycastResult: a UI object under the pointer.
namespace UnityEngine.EventSystems
{
    public partial struct RaycastResult
    {
        public GameObject gameObject;
        public int depth;
        public bool isValid => gameObject != null;
    }
}
