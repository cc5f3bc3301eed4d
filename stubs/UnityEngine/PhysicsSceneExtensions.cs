// Stand-in for UnityEngine.PhysicsSceneExtensions: the physics world of a scene.
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class PhysicsSceneExtensions
    {
        public static PhysicsScene GetPhysicsScene(this Scene scene) => new PhysicsScene(scene.handle);
    }
}
