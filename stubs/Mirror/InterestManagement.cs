// Stand-in for Mirror's InterestManagement: a component that decides which connections observe a spawned object.
// Once awake it is the server's interest manager (NetworkServer.aoi).
using System.Collections.Generic;
using UnityEngine;

namespace Mirror
{
    public abstract partial class InterestManagement : MonoBehaviour
    {
        protected virtual void Awake()
        {
            if (NetworkServer.aoi != null && NetworkServer.aoi != this)
                Debug.LogError($"Only one InterestManagement component allowed. {NetworkServer.aoi.GetType()} has been set up already.");
            NetworkServer.aoi = this;
        }

        /// <summary>Whether a newly ready connection sees this object.</summary>
        public abstract bool OnCheckObserver(NetworkIdentity identity, NetworkConnectionToClient newObserver);

        /// <summary>Fills the connections that see this object now.</summary>
        public abstract void OnRebuildObservers(NetworkIdentity identity, HashSet<NetworkConnectionToClient> newObservers);

        public virtual void OnSpawned(NetworkIdentity identity) { }

        public virtual void OnDestroyed(NetworkIdentity identity) { }
    }
}
