/*
 * Keeps a network-synchronised list of SyncStoreData together with a dictionary keyed by
 * m_nStoreId for fast lookup. AddStoreData and RemoveStoreData update both copies, and the list
 * reports its own edits through the OnDirty hook wired in OnInitialized, which sets the dirty mark
 * and passes the signal upward. A delta is written as a change count with each change, then a flag
 * and, when the flag is set, the list's own delta. The reading side consumes that same layout,
 * rebuilds the dictionary from the received list and raises onValueChanged.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Mirror;
using TrueSync;
using JalveDex;

namespace RougeSkill
{
    [System.Serializable]
    [GHSyncObject]
    public class SyncStoreMap : SyncObject
    {
        [GHSyncList(true)]
        SyncObjectList<SyncStoreData> _storeDataMap;

        public SyncObjectList<SyncStoreData> m_storeDataMap => _storeDataMap;

        /// <summary>
        /// Raised only by OnDeserializeDelta when it read at least one change or a list delta; a
        /// full deserialize does not raise it.
        /// </summary>
        public System.Action onValueChanged;

        public SyncStoreMap()
        {
            _storeDataMap = new SyncObjectList<SyncStoreData>();
        }

     
        /// <summary>
        /// Set when the list reports a change and cleared by ClearChanges; OnSerializeDelta uses it
        /// to decide whether the list delta follows the flag.
        /// </summary>
        public bool _storeDataMap_dirtyMark = false;

        /// <summary>
        /// A change is kept only while the recording predicate returns true, so edits made outside
        /// recording are never sent in a delta.
        /// </summary>
        void SetDirty(BaseChange changed)
        {
            if (IsRecording())
            {
                _changes.Add(changed);
                OnDirty?.Invoke();
            }
        }


        /// <summary>
        /// Called once a delta has been written, so the next delta carries only newer changes from
        /// this object and from the list.
        /// </summary>
        public override void ClearChanges()
        {
            _changes.Clear();

            _storeDataMap.ClearChanges();
            _storeDataMap_dirtyMark = false;
        }

        /// <summary>
        /// The list shares this object's writable and recording predicates, so it records under the
        /// same conditions; list changes reach the parent only after this wiring.
        /// </summary>
        public override void OnInitialized()
        {


            _storeDataMap.IsWritable = IsWritable;
            _storeDataMap.IsRecording = IsRecording;
            _storeDataMap.OnDirty = On_storeDataMapDirty;
                                                                   
        }

        void On_storeDataMapDirty()
        {
            _storeDataMap_dirtyMark = true;
            OnDirty();
        }


        public override void OnSerializeAll(NetworkWriter writer)
        {
            _storeDataMap.OnSerializeAll(writer);
        }

        /// <summary>
        /// The layout is an int count, each change, a bool, then the optional list delta, and
        /// OnDeserializeDelta reads fields in exactly this order.
        /// </summary>
        public override void OnSerializeDelta(NetworkWriter writer)
        {
            writer.WriteInt(_changes.Count);
            foreach (BaseChange change in _changes)
            {
                change.OnSerialize(writer);
            }
            writer.WriteBool(_storeDataMap_dirtyMark);
            if (_storeDataMap_dirtyMark)
            {
                _storeDataMap.OnSerializeDelta(writer);
            }
        }

        public override void OnDeserializeAll(NetworkReader reader)
        {
            _storeDataMap.OnDeserializeAll(reader);
            // The dictionary is not serialized, so it is rebuilt from the received list after
            // every full or delta read.
            RebuildLookup();
        }

        void RebuildLookup()
        {
            // When two entries share a store id, the later one in list order ends up in the
            // dictionary.
            m_storeDatas.Clear();
            foreach (var data in _storeDataMap)
                m_storeDatas[data.m_nStoreId] = data;
        }

        public override void OnDeserializeDelta(NetworkReader reader)
        {
            bool hasChange = false;
            int number = reader.ReadInt();
            for (int i = 0; i < number; i++)
            {
                hasChange = true;
                // One field-index byte is read per change; the switch has only a default case, so
                // the only effect is that hasChange is set.
                SyncStoreMap_FieldIndex field = (SyncStoreMap_FieldIndex)reader.ReadByte();
                switch (field)
                {
                    default:
                         break;
                }
            }
            if (reader.ReadBool())
            {
                hasChange = true;
                _storeDataMap.OnDeserializeDelta(reader);
                RebuildLookup();
            }
            if (hasChange)
            {
                onValueChanged?.Invoke();
            }
        }

        enum SyncStoreMap_FieldIndex : byte
        {
            E_storeDataMap = 0,
        }

        /// <summary>
        /// The lookup is cleared along with the list so that the two copies stay consistent.
        /// </summary>
        public override void Reset()
        {
            _changes.Clear();
            _storeDataMap.Reset();
            m_storeDatas.Clear();
        }
        #region member
        private List<JalveDex.BaseChange> _changes = new List<JalveDex.BaseChange>();
        /// <summary>
        /// Filled by AddStoreData and RemoveStoreData, and rebuilt from the list when data arrives
        /// through deserialization.
        /// </summary>
        private Dictionary<int, SyncStoreData> m_storeDatas = new Dictionary<int, SyncStoreData>();
        #endregion

        #region interface

        public void Refresh()
        {
            // Only the first entry's free buy count is raised; with an empty list nothing happens.
            if (_storeDataMap.Count > 0) _storeDataMap[0].m_nFreeBuyCount++;
        }

        public bool TryGetStoreData(int storeID, out SyncStoreData item)
        {
            return m_storeDatas.TryGetValue(storeID, out item);
        }

        public void AddStoreData(SyncStoreData data)
        {
            // A store id that is already present is ignored and the list is left unchanged, so the
            // list never holds two entries with the same id through this path.
            if (m_storeDatas.TryAdd(data.m_nStoreId, data))
            {
                _storeDataMap.Add(data);
            }
        }

        public void RemoveStoreData(SyncStoreData data)
        {
            // The instance stored in the dictionary is the one removed from the list, so a
            // different object with the same id still removes the stored entry.
            if (m_storeDatas.Remove(data.m_nStoreId, out var v))
            {
                _storeDataMap.Remove(v);
            }
        }

        public bool ContainsStore(int storeID)
        {
            return m_storeDatas.ContainsKey(storeID);
        }

        public SyncStoreData GetStoreOrDefault(int storeID)
        {
            // A missing id yields the default of SyncStoreData rather than throwing.
            return m_storeDatas.GetValueOrDefault(storeID, default);
        }
        #endregion
    }
}
