// Stand-in for UnityEngine.Physics's layer constants and its queries in the active scene (see PhysicsScene).
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public const int AllLayers = ~0;

        public static PhysicsScene defaultPhysicsScene => new PhysicsScene(0);

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => defaultPhysicsScene.SphereCast(origin, radius, direction, out hitInfo, maxDistance, layerMask);

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            // Results are capped at four colliders per object plus one. Unity's OverlapSphere
            // returns every overlapping collider.
            var all = new Collider[PlayerLoop.s_GameObjects.Count * 4 + 1];
            int n = defaultPhysicsScene.OverlapSphere(position, radius, all, layerMask);
            System.Array.Resize(ref all, n);
            return all;
        }
    }
}
