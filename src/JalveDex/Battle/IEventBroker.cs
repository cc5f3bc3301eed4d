namespace JalveDex
{
    /// <summary>
    /// Something events are raised on (SynEventHandler takes any object as broker).
    /// </summary>
    public interface IEventBroker
    {
    }
}
