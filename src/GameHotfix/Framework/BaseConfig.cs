namespace GameHotfix.Framework
{
    /// <summary>
    /// A config table that fills itself from its binary file.
    /// </summary>
    public abstract class BaseConfig
    {
        public abstract void Deserialize(byte[] bytes);
    }
}
