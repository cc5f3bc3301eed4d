namespace GameHotfix.Framework
{
    /// <summary>
    /// The data a behaviour tree works on; a tree's nodes read it as their own subclass.
    /// </summary>
    public class BTWorkingData
    {
        public T As<T>() where T : BTWorkingData
        {
            return (T)this;
        }

        public virtual void Dispose()
        {
        }
    }
}
