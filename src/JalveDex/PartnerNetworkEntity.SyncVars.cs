using Mirror;

namespace JalveDex
{
    public partial class PartnerNetworkEntity
    {
        /// <summary>
        /// Whether the player came in fresh or reconnected (set when the partner is created and on rejoin).
        /// </summary>
        [SyncVar]
        public NetworkConnectType m_connectType = NetworkConnectType.Connect;
        public NetworkConnectType Networkm_connectType { get => m_connectType; set => GeneratedSyncVarSetter(value, ref m_connectType, nameof(m_connectType), null); }

        /// <summary>
        /// Set once the run was restored from a save.
        /// </summary>
        [SyncVar]
        public bool haveSaveData;
        public bool NetworkhaveSaveData { get => haveSaveData; set => GeneratedSyncVarSetter(value, ref haveSaveData, nameof(haveSaveData), null); }
    }
}
