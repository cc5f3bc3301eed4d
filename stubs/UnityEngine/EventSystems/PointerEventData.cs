// Stand-in for UnityEngine.EventSystems.PointerEventData: where a pointer is and what it hit.
namespace UnityEngine.EventSystems
{
    public partial class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public Vector2 pressPosition;
        public Vector2 delta;
        public RaycastResult pointerCurrentRaycast;
        public RaycastResult pointerPressRaycast;
        public GameObject pointerPress;
        public bool dragging;

        public PointerEventData(EventSystem eventSystem)
        {
        }
    }
}
