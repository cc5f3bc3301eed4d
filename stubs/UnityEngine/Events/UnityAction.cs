// Stand-in for UnityEngine.Events.UnityAction (the engine is not here).
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
