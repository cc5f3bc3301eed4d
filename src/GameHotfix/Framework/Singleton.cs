namespace GameHotfix.Framework
{
    /// <summary>
    /// The init framework's singleton under the hotfix game's name: one instance per type for both.
    /// </summary>
    public class Singleton<T> : GameInit.Framework.Singleton<T> where T : class, new()
    {
    }
}

namespace GameHotfix
{
    /// <summary>
    /// Files that import both GameHotfix.Framework and GameInit.Framework name Singleton bare; this
    /// one, in their enclosing namespace, is the one they get.
    /// </summary>
    public class Singleton<T> : Framework.Singleton<T> where T : class, new()
    {
    }
}
