using System;
using Mirror;

namespace JalveDex
{
    /// <summary>
    /// A synced item that hands each change straight to its owner (OnDirty carries the change) instead of
    /// queueing it.
    /// </summary>
    public abstract class SyncObjectListItem
    {
        public Action<BaseChange> OnDirty;
        public Func<bool> IsRecording = () => true;
        public Func<bool> IsWritable = () => true;

        public abstract void ClearChanges();
        public abstract void OnSerializeAll(NetworkWriter writer);
        public abstract void OnSerializeDelta(NetworkWriter writer);
        public abstract void OnDeserializeAll(NetworkReader reader);
        public abstract void OnDeserializeDelta(NetworkReader reader);
        public abstract void Reset();
        public virtual void OnInitialized() { }
    }
}
