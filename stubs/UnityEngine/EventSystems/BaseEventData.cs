// Stand-in for UnityEngine.EventSystems.BaseEventData.
namespace UnityEngine.EventSystems
{
    public partial class BaseEventData
    {
        /// <summary>
        /// Returns the event system, not Unity's input module.
        /// </summary>
        public EventSystem currentInputModule => EventSystem.current;
        public bool used { get; private set; }

        public void Use() => used = true;
    }
}
