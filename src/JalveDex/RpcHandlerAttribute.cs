using Mirror;

namespace JalveDex
{
    /// <summary>
    /// Marks an async request handler of a player object as a client command: it runs on the
    /// server like a [Command] (the Mirror side routes it by name); the name is the handler's.
    /// </summary>
    public class RpcHandlerAttribute : CommandAttribute
    {
        public readonly string m_sHandler;

        public RpcHandlerAttribute(string handler)
        {
            m_sHandler = handler;
        }
    }
}
