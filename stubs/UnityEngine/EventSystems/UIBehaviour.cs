// Stand-in for UnityEngine.EventSystems.UIBehaviour: base of the uGUI components.
namespace UnityEngine.EventSystems
{
    public abstract partial class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => enabled && gameObject.activeInHierarchy;
    }
}
