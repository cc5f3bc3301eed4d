// Stand-in for UnityEngine.Canvas (uGUI's root; the engine is not here): the layer a UI tree draws in.
namespace UnityEngine
{
    public partial class Canvas : Behaviour
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
        public bool overrideSorting;
    }
}
