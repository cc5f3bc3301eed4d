/*
 * Wraps a List of synced objects and logs the list operations made while recording: an add with
 * the item's full state, a remove by index, or a clear. Add attaches the item, so its recording
 * and writability follow the list and its own field changes put it on a dirty list. A delta sends
 * the operations in order and then each dirty item's index and its own delta; a full serialization
 * sends the count and every item's full state. ClearChanges resets the list's logs and each item's
 * log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mirror;

namespace JalveDex
{
    /// <summary>
    /// A synced list of synced objects. A delta carries the list operations in order (add with the item's
    /// full state, remove by index, clear), then the items that changed, by their index after those
    /// operations, each with its own delta.
    /// </summary>
    public class SyncObjectList<T> : SyncObject, IEnumerable<T> where T : SyncObject, new()
    {
        /// <summary>
        /// These byte values are the operation codes on the wire, so the writer and the reader must
        /// agree on them.
        /// </summary>
        enum Operation : byte
        {
            OP_ADD = 0,
            OP_REMOVEAT = 1,
            OP_CLEAR = 2,
        }

        /// <summary>
        /// Only OP_REMOVEAT writes the index and only OP_ADD writes the item.
        /// </summary>
        struct Change
        {
            public Operation op;
            public int index;
            public T item;
        }

        readonly List<T> m_items = new List<T>();
        readonly List<Change> m_changes = new List<Change>();
        /// <summary>
        /// Items whose own fields changed since the last ClearChanges, each held at most once.
        /// </summary>
        readonly List<T> m_dirtyItems = new List<T>();

        public int Count => m_items.Count;

        public T this[int index] => m_items[index];

        public void Add(T item)
        {
            m_items.Add(item);
            Attach(item);
            // OP_ADD sends no index because the reader always appends, which matches an add at the
            // end.
            AddOperation(Operation.OP_ADD, m_items.Count - 1, item);
        }

        public bool Remove(T item)
        {
            int index = m_items.IndexOf(item);
            if (index < 0)
                return false;
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            T item = m_items[index];
            m_items.RemoveAt(index);
            // Removing the item from the dirty list stops the delta from looking up an index the
            // item no longer has, and clearing OnDirty stops later edits to it from marking this
            // list.
            m_dirtyItems.Remove(item);
            item.OnDirty = null;
            // Logs the index the item had before removal; for [a,b,c], RemoveAt(1) logs 1 and the
            // reader removes b.
            AddOperation(Operation.OP_REMOVEAT, index, default);
        }

        public void Clear()
        {
            m_items.Clear();
            m_dirtyItems.Clear();
            AddOperation(Operation.OP_CLEAR, 0, default);
        }

        public int IndexOf(T item) => m_items.IndexOf(item);

        public T Find(Predicate<T> match) => m_items.Find(match);

        public IEnumerator<T> GetEnumerator() => m_items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        void Attach(T item)
        {
            // Delegates read the list's state when called, so an attached item follows later
            // changes to recording.
            item.IsRecording = () => IsRecording();
            item.IsWritable = () => IsWritable();
            item.OnDirty = () => OnItemDirty(item);
            item.OnInitialized();
        }

        void OnItemDirty(T item)
        {
            if (!IsRecording())
                return;
            if (!m_dirtyItems.Contains(item))
                m_dirtyItems.Add(item);
            OnDirty?.Invoke();
        }

        void AddOperation(Operation op, int index, T item)
        {
            if (!IsRecording())
                return;
            m_changes.Add(new Change { op = op, index = index, item = item });
            OnDirty?.Invoke();
        }

        public override void ClearChanges()
        {
            m_changes.Clear();
            m_dirtyItems.Clear();
            foreach (var item in m_items)
                item.ClearChanges();
        }

        public override void OnSerializeAll(NetworkWriter writer)
        {
            writer.WriteVarInt(m_items.Count);
            foreach (var item in m_items)
                item.OnSerializeAll(writer);
        }

        /// <summary>
        /// Operations come before dirty items so that every dirty index refers to the list after
        /// all operations; for [a,b,c], if a is removed and b changes, b is sent as index 0.
        /// </summary>
        public override void OnSerializeDelta(NetworkWriter writer)
        {
            writer.WriteVarInt(m_changes.Count);
            foreach (var change in m_changes)
            {
                writer.WriteByte((byte)change.op);
                switch (change.op)
                {
                    case Operation.OP_ADD:
                        change.item.OnSerializeAll(writer);
                        break;
                    case Operation.OP_REMOVEAT:
                        writer.WriteVarInt(change.index);
                        break;
                }
            }

            writer.WriteVarInt(m_dirtyItems.Count);
            foreach (var item in m_dirtyItems)
            {
                // The index is taken at write time, after all logged operations have taken effect,
                // which matches the reader's order.
                writer.WriteVarInt(m_items.IndexOf(item));
                item.OnSerializeDelta(writer);
            }
        }

        /// <summary>
        /// Replaces the contents with fresh items built by new T() and read from the stream.
        /// </summary>
        public override void OnDeserializeAll(NetworkReader reader)
        {
            m_items.Clear();
            int count = reader.ReadVarInt();
            for (int i = 0; i < count; i++)
            {
                T item = new T();
                item.OnDeserializeAll(reader);
                m_items.Add(item);
            }
        }

        public override void OnDeserializeDelta(NetworkReader reader)
        {
            int count = reader.ReadVarInt();
            for (int i = 0; i < count; i++)
            {
                var op = (Operation)reader.ReadByte();
                switch (op)
                {
                    case Operation.OP_ADD:
                        T item = new T();
                        item.OnDeserializeAll(reader);
                        m_items.Add(item);
                        break;
                    case Operation.OP_REMOVEAT:
                        // The index is the one logged at the time of the removal, so the
                        // operations must be applied in the order they were sent.
                        m_items.RemoveAt(reader.ReadVarInt());
                        break;
                    case Operation.OP_CLEAR:
                        m_items.Clear();
                        break;
                }
            }

            int dirtyCount = reader.ReadVarInt();
            for (int i = 0; i < dirtyCount; i++)
            {
                int index = reader.ReadVarInt();
                // Applies each item's delta by its position in the list after the operations
                // above.
                m_items[index].OnDeserializeDelta(reader);
            }
        }

        /// <summary>
        /// Empties the list and its logs without logging a clear.
        /// </summary>
        public override void Reset()
        {
            m_items.Clear();
            m_changes.Clear();
            m_dirtyItems.Clear();
        }
    }
}
