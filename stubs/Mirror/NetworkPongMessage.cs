// Stand-in for Mirror's built-in NetworkPongMessage (fields as GeneratedNetworkCode reads and writes them).

namespace Mirror
{
    public partial struct NetworkPongMessage : NetworkMessage
    {
        public double localTime;
        public double predictionErrorUnadjusted;
        public double predictionErrorAdjusted;
    }
}
