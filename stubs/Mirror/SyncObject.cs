// Stand-in for Mirror's SyncObject: a collection a NetworkBehaviour syncs by itself, full or as its recorded changes.
// OnInitialized is called once the owning NetworkBehaviour has set OnDirty / IsRecording / IsWritable.
using System;

namespace Mirror
{
    public abstract partial class SyncObject
    {
        /// <summary>Set by the owning NetworkBehaviour: marks this object dirty there.</summary>
        public Action OnDirty;

        /// <summary>Changes are only recorded while someone observes the owner.</summary>
        public Func<bool> IsRecording = () => true;

        /// <summary>Only the side that owns the state may change it.</summary>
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
