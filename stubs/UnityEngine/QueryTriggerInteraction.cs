// Stand-in for UnityEngine.QueryTriggerInteraction: whether a physics query sees trigger colliders (all colliders
// of the stand-in are solid, so every value sees them all).
namespace UnityEngine
{
    public enum QueryTriggerInteraction
    {
        UseGlobal = 0,
        Ignore = 1,
        Collide = 2,
    }
}
