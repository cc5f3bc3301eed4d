/*
 * Declares a single-method disposal contract; StageBase implements it with an empty default.
 */
namespace GameHotfix.Framework
{
    public interface IDispose
    {
        void Dispose();
    }
}
