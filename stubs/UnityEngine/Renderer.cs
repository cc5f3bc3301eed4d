// Stand-in for UnityEngine.Renderer: draws an object in a sorting order with a material.
namespace UnityEngine
{
    public partial class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        private Material _material;

        public Material material
        {
            get => _material ??= new Material();
            set => _material = value;
        }
    }
}
