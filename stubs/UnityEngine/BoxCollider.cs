// Stand-in for UnityEngine.BoxCollider: a box collider (center offset and size) the physics queries see.
namespace UnityEngine
{
    public partial class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
    }
}
