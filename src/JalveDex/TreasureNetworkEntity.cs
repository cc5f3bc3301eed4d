using Mirror;

namespace JalveDex
{
    /// <summary>
    /// A room chest on the network: its data (row, drop, opened) goes to the room's clients with it.
    /// </summary>
    public class TreasureNetworkEntity : NetworkBehaviour
    {
        [SyncVar]
        public TreasureData m_pData;
    }
}
