namespace GameHotfix.Framework
{
    /// <summary>
    /// A game model: one instance per type (shared with Singleton) that is also its own event bus.
    /// </summary>
    public class DataModelBase<T> : EventDispatcher where T : class, new()
    {
        public static T Instance => GameInit.Framework.Singleton<T>.Instance;

        /// <summary>Models live for the whole game; one that holds battle state clears it here.</summary>
        public virtual void Dispose()
        {
        }
    }
}

namespace GameHotfix
{
    /// <summary>
    /// The model base under the enclosing namespace, for files that import only GameInit.Framework.
    /// </summary>
    public class DataModelBase<T> : Framework.DataModelBase<T> where T : class, new()
    {
    }
}
