// Stand-in for uGUI's UnityEngine.UI.CanvasScaler: how the canvas follows the screen size.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class CanvasScaler : UIBehaviour
    {
        public float matchWidthOrHeight;
        public Vector2 referenceResolution = new Vector2(768, 1366);
    }
}
