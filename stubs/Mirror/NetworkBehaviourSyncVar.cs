// Stand-in for Mirror's NetworkBehaviourSyncVar: a NetworkBehaviour reference held as netId + component index.
namespace Mirror
{
    public partial struct NetworkBehaviourSyncVar
    {
        public uint netId;
        public byte componentIndex;

        public NetworkBehaviourSyncVar(uint netId, int componentIndex)
        {
            this.netId = netId;
            this.componentIndex = (byte)componentIndex;
        }
    }
}
