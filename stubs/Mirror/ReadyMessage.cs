// Stand-in for Mirror's built-in ReadyMessage (fields as GeneratedNetworkCode reads and writes them).

namespace Mirror
{
    public partial struct ReadyMessage : NetworkMessage
    {
    }
}
