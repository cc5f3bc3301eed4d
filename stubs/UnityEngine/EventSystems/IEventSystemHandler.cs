// Stand-in for UnityEngine.EventSystems.IEventSystemHandler: marks a receiver of pointer events.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}
