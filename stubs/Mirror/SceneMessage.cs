// Stand-in for Mirror's built-in SceneMessage (fields as GeneratedNetworkCode reads and writes them).

namespace Mirror
{
    public partial struct SceneMessage : NetworkMessage
    {
        public string sceneName;
        public SceneOperation sceneOperation;
        public bool customHandling;
    }
}
