// Stand-in for Mirror's SyncDictionary<TKey, TValue>: a dictionary whose changes are recorded and replayed on the
// other side, keys and values written through Writer<T>/Reader<T>.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Mirror
{
    public partial class SyncDictionary<TKey, TValue> : SyncObject, IDictionary<TKey, TValue>, IReadOnlyDictionary<TKey, TValue>
    {
        public enum Operation : byte
        {
            OP_ADD,
            OP_SET,
            OP_REMOVE,
            OP_CLEAR
        }

        struct Change
        {
            public Operation operation;
            public TKey key;
            public TValue item;
        }

        /// <summary>Called on each applied change: operation, key, the value (the old one for a removal).</summary>
        public Action<Operation, TKey, TValue> Callback;

        readonly Dictionary<TKey, TValue> objects = new Dictionary<TKey, TValue>();
        readonly List<Change> changes = new List<Change>();

        public int Count => objects.Count;
        public bool IsReadOnly => !IsWritable();
        public ICollection<TKey> Keys => objects.Keys;
        public ICollection<TValue> Values => objects.Values;
        IEnumerable<TKey> IReadOnlyDictionary<TKey, TValue>.Keys => objects.Keys;
        IEnumerable<TValue> IReadOnlyDictionary<TKey, TValue>.Values => objects.Values;

        public TValue this[TKey key]
        {
            get => objects[key];
            set
            {
                CheckWritable();
                bool existed = objects.ContainsKey(key);
                objects[key] = value;
                AddOperation(existed ? Operation.OP_SET : Operation.OP_ADD, key, value);
            }
        }

        void CheckWritable()
        {
            if (!IsWritable()) throw new InvalidOperationException("SyncDictionary can only be changed by the side that owns it");
        }

        void AddOperation(Operation op, TKey key, TValue item)
        {
            if (IsRecording())
            {
                changes.Add(new Change { operation = op, key = key, item = item });
                OnDirty?.Invoke();
            }
            Callback?.Invoke(op, key, item);
        }

        public void Add(TKey key, TValue value)
        {
            CheckWritable();
            objects.Add(key, value);
            AddOperation(Operation.OP_ADD, key, value);
        }

        public void Add(KeyValuePair<TKey, TValue> item) => Add(item.Key, item.Value);

        public bool Remove(TKey key)
        {
            CheckWritable();
            if (!objects.Remove(key, out TValue old)) return false;
            AddOperation(Operation.OP_REMOVE, key, old);
            return true;
        }

        public bool Remove(KeyValuePair<TKey, TValue> item) =>
            TryGetValue(item.Key, out TValue value) && EqualityComparer<TValue>.Default.Equals(value, item.Value) && Remove(item.Key);

        public void Clear()
        {
            CheckWritable();
            objects.Clear();
            AddOperation(Operation.OP_CLEAR, default, default);
        }

        public bool ContainsKey(TKey key) => objects.ContainsKey(key);
        public bool TryGetValue(TKey key, out TValue value) => objects.TryGetValue(key, out value);
        public bool Contains(KeyValuePair<TKey, TValue> item) => ((ICollection<KeyValuePair<TKey, TValue>>)objects).Contains(item);
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int index) => ((ICollection<KeyValuePair<TKey, TValue>>)objects).CopyTo(array, index);
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => objects.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => objects.GetEnumerator();

        public override void ClearChanges() => changes.Clear();

        public override void Reset()
        {
            changes.Clear();
            objects.Clear();
        }

        /// <summary>
        /// Only the count and the entries are written here. Mirror then also writes how many
        /// changes are still pending, and its OnDeserializeAll reads that number so the receiver
        /// skips those deltas. Here OnDeserializeAll reads no such count, so every later delta is
        /// applied, callbacks included.
        /// </summary>
        public override void OnSerializeAll(NetworkWriter writer)
        {
            writer.WriteVarUInt((uint)objects.Count);
            foreach (KeyValuePair<TKey, TValue> pair in objects)
            {
                writer.Write(pair.Key);
                writer.Write(pair.Value);
            }
        }

        public override void OnSerializeDelta(NetworkWriter writer)
        {
            writer.WriteVarUInt((uint)changes.Count);
            foreach (Change change in changes)
            {
                writer.WriteByte((byte)change.operation);
                if (change.operation == Operation.OP_CLEAR) continue;
                writer.Write(change.key);
                if (change.operation != Operation.OP_REMOVE) writer.Write(change.item);
            }
        }

        public override void OnDeserializeAll(NetworkReader reader)
        {
            objects.Clear();
            changes.Clear();
            uint count = reader.ReadVarUInt();
            for (uint i = 0; i < count; i++)
            {
                TKey key = reader.Read<TKey>();
                objects[key] = reader.Read<TValue>();
            }
        }

        public override void OnDeserializeDelta(NetworkReader reader)
        {
            uint count = reader.ReadVarUInt();
            for (uint i = 0; i < count; i++)
            {
                Operation op = (Operation)reader.ReadByte();
                TKey key = op == Operation.OP_CLEAR ? default : reader.Read<TKey>();
                TValue item = op == Operation.OP_CLEAR || op == Operation.OP_REMOVE ? default : reader.Read<TValue>();
                switch (op)
                {
                    case Operation.OP_ADD:
                    case Operation.OP_SET: objects[key] = item; break;
                    case Operation.OP_REMOVE: objects.Remove(key, out item); break;
                    case Operation.OP_CLEAR: objects.Clear(); break;
                }
                Callback?.Invoke(op, key, item);
            }
        }
    }
}
