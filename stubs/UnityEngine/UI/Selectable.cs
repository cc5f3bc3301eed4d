// Stand-in for uGUI's UnityEngine.UI.Selectable: a control that can be switched off.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;

        public virtual bool IsInteractable() => interactable;
    }
}
