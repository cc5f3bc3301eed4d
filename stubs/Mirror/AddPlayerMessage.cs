// Stand-in for Mirror's built-in AddPlayerMessage (fields as GeneratedNetworkCode reads and writes them).

namespace Mirror
{
    public partial struct AddPlayerMessage : NetworkMessage
    {
    }
}
