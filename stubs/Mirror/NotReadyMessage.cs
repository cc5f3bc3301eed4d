// Stand-in for Mirror's built-in NotReadyMessage (fields as GeneratedNetworkCode reads and writes them).

namespace Mirror
{
    public partial struct NotReadyMessage : NetworkMessage
    {
    }
}
