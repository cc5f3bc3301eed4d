// Stand-in for UnityEngine.Collider (the engine is not here): a box about the object's position that
// rays can hit.
namespace UnityEngine
{
    public partial class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = Vector3.one;

        public Bounds bounds => new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale));
    }
}
