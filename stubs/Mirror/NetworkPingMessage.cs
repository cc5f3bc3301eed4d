// Stand-in for Mirror's built-in NetworkPingMessage (fields as GeneratedNetworkCode reads and writes them).

namespace Mirror
{
    public partial struct NetworkPingMessage : NetworkMessage
    {
        public double localTime;
        public double predictedTimeAdjusted;
    }
}
