// Stand-in for Mirror's SceneOperation (sent as one byte in SceneMessage).
namespace Mirror
{
    public enum SceneOperation : byte
    {
        Normal,
        LoadAdditive,
        UnloadAdditive
    }
}
