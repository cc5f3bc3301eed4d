namespace GameHotfix.Framework
{
    /// <summary>
    /// An event of a named type with an optional payload.
    /// </summary>
    public class BaseEvent
    {
        public string Type { get; }

        public object EventObj { get; }

        public BaseEvent(string type)
        {
            Type = type;
        }

        public BaseEvent(string type, object evtObject)
        {
            Type = type;
            EventObj = evtObject;
        }
    }
}
