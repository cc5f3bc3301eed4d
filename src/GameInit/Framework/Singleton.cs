namespace GameInit.Framework
{
    /// <summary>
    /// One lazily made instance per type. GameHotfix.Framework.Singleton derives from this one, so both
    /// names give the same object.
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T _instance;

        public static T Instance => _instance ??= new T();
    }
}
