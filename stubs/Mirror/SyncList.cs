// Stand-in for Mirror's SyncList<T>: a list whose changes are recorded and replayed on the other side, elements
// written through Writer<T>/Reader<T>.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Mirror
{
    public partial class SyncList<T> : SyncObject, IList<T>, IReadOnlyList<T>
    {
        public enum Operation : byte
        {
            OP_ADD,
            OP_SET,
            OP_INSERT,
            OP_REMOVEAT,
            OP_CLEAR
        }

        struct Change
        {
            public Operation operation;
            public int index;
            public T item;
        }

        /// <summary>Called on each applied change: operation, index, old item, new item.</summary>
        public Action<Operation, int, T, T> Callback;

        readonly List<T> objects = new List<T>();
        readonly List<Change> changes = new List<Change>();

        public int Count => objects.Count;
        public bool IsReadOnly => !IsWritable();

        public T this[int index]
        {
            get => objects[index];
            set
            {
                T old = objects[index];
                if (EqualityComparer<T>.Default.Equals(old, value)) return;
                CheckWritable();
                objects[index] = value;
                AddOperation(Operation.OP_SET, index, old, value);
            }
        }

        void CheckWritable()
        {
            if (!IsWritable()) throw new InvalidOperationException("SyncList can only be changed by the side that owns it");
        }

        void AddOperation(Operation op, int index, T oldItem, T newItem)
        {
            if (IsRecording())
            {
                changes.Add(new Change { operation = op, index = index, item = newItem });
                OnDirty?.Invoke();
            }
            Callback?.Invoke(op, index, oldItem, newItem);
        }

        public void Add(T item)
        {
            CheckWritable();
            objects.Add(item);
            AddOperation(Operation.OP_ADD, objects.Count - 1, default, item);
        }

        public void AddRange(IEnumerable<T> range)
        {
            foreach (T item in range) Add(item);
        }

        public void Insert(int index, T item)
        {
            CheckWritable();
            objects.Insert(index, item);
            AddOperation(Operation.OP_INSERT, index, default, item);
        }

        public void RemoveAt(int index)
        {
            CheckWritable();
            T old = objects[index];
            objects.RemoveAt(index);
            AddOperation(Operation.OP_REMOVEAT, index, old, default);
        }

        public bool Remove(T item)
        {
            int index = IndexOf(item);
            if (index < 0) return false;
            RemoveAt(index);
            return true;
        }

        public void Clear()
        {
            CheckWritable();
            objects.Clear();
            AddOperation(Operation.OP_CLEAR, 0, default, default);
        }

        public int IndexOf(T item) => objects.IndexOf(item);
        public bool Contains(T item) => objects.Contains(item);
        public void CopyTo(T[] array, int index) => objects.CopyTo(array, index);
        public IEnumerator<T> GetEnumerator() => objects.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => objects.GetEnumerator();

        public override void ClearChanges() => changes.Clear();

        public override void Reset()
        {
            changes.Clear();
            objects.Clear();
        }

        public override void OnSerializeAll(NetworkWriter writer)
        {
            writer.WriteVarUInt((uint)objects.Count);
            foreach (T item in objects) writer.Write(item);
        }

        public override void OnSerializeDelta(NetworkWriter writer)
        {
            writer.WriteVarUInt((uint)changes.Count);
            foreach (Change change in changes)
            {
                writer.WriteByte((byte)change.operation);
                if (change.operation != Operation.OP_ADD && change.operation != Operation.OP_CLEAR)
                    writer.WriteVarUInt((uint)change.index);
                if (change.operation != Operation.OP_REMOVEAT && change.operation != Operation.OP_CLEAR)
                    writer.Write(change.item);
            }
        }

        /// <summary>
        /// Unlike Mirror, the full state here carries no count of changes still pending, so a delta
        /// that follows a full state is applied in full and is never partly skipped as already
        /// contained.
        /// </summary>
        public override void OnDeserializeAll(NetworkReader reader)
        {
            objects.Clear();
            changes.Clear();
            uint count = reader.ReadVarUInt();
            for (uint i = 0; i < count; i++) objects.Add(reader.Read<T>());
        }

        public override void OnDeserializeDelta(NetworkReader reader)
        {
            uint count = reader.ReadVarUInt();
            for (uint i = 0; i < count; i++)
            {
                Operation op = (Operation)reader.ReadByte();
                int index = op == Operation.OP_ADD || op == Operation.OP_CLEAR ? objects.Count : (int)reader.ReadVarUInt();
                T item = op == Operation.OP_REMOVEAT || op == Operation.OP_CLEAR ? default : reader.Read<T>();
                T old = default;
                switch (op)
                {
                    case Operation.OP_ADD: objects.Add(item); index = objects.Count - 1; break;
                    case Operation.OP_SET: old = objects[index]; objects[index] = item; break;
                    case Operation.OP_INSERT: objects.Insert(index, item); break;
                    case Operation.OP_REMOVEAT: old = objects[index]; objects.RemoveAt(index); break;
                    case Operation.OP_CLEAR: objects.Clear(); index = 0; break;
                }
                Callback?.Invoke(op, index, old, item);
            }
        }
    }
}
