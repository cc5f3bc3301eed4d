/*
 * Holds three int fields of a skill's charge state and records each real change as an indexed
 * IntChange, so a delta carries only what changed. A full sync writes all three fields in a fixed
 * order. A delta is read back as an index byte and a value per entry, and each value is routed to
 * the field with that index.
 */
using System.Collections.Generic;
using JalveDex;
using Mirror;

namespace RougeSkill
{
    /// <summary>A skill's charge state as the client sees it: unique id, charges and charge time (ms).</summary>
    [GHSyncObject]
    public class SyncSkillInfoData : SyncObject
    {
        [GHSyncVar(false)] int _nUniqueID;
        [GHSyncVar(false)] int _charge_Count;
        [GHSyncVar(false)] int _charge_Time;

        readonly List<BaseChange> _changes = new List<BaseChange>();

        public int m_nUniqueID { get => _nUniqueID; set => Set(ref _nUniqueID, value, 0); }
        public int m_charge_Count { get => _charge_Count; set => Set(ref _charge_Count, value, 1); }
        public int m_charge_Time { get => _charge_Time; set => Set(ref _charge_Time, value, 2); }

        /// <summary>
        /// Setting a field to its current value records nothing. A change is logged and OnDirty
        /// fired only while IsRecording returns true; otherwise the field changes with no record.
        /// </summary>
        void Set(ref int field, int value, int index)
        {
            if (field == value)
                return;
            field = value;
            if (IsRecording())
            {
                _changes.Add(new IntChange(index, value));
                OnDirty?.Invoke();
            }
        }

        public override void ClearChanges() => _changes.Clear();

        public override void OnSerializeAll(NetworkWriter writer)
        {
            writer.WriteVarInt(_nUniqueID);
            writer.WriteVarInt(_charge_Count);
            writer.WriteVarInt(_charge_Time);
        }

        public override void OnSerializeDelta(NetworkWriter writer)
        {
            // The count goes first, so the reader knows how many index/value pairs follow.
            writer.WriteVarInt(_changes.Count);
            foreach (var change in _changes)
                change.OnSerialize(writer);
        }

        public override void OnDeserializeAll(NetworkReader reader)
        {
            _nUniqueID = reader.ReadVarInt();
            _charge_Count = reader.ReadVarInt();
            _charge_Time = reader.ReadVarInt();
        }

        public override void OnDeserializeDelta(NetworkReader reader)
        {
            int count = reader.ReadVarInt();
            for (int i = 0; i < count; i++)
            {
                // Indexes match the ones the property setters pass: 0 is the unique id, 1 the
                // charge count and 2 the charge time. Any other index is read and dropped.
                byte index = reader.ReadByte();
                int value = reader.ReadVarInt();
                if (index == 0) _nUniqueID = value;
                else if (index == 1) _charge_Count = value;
                else if (index == 2) _charge_Time = value;
            }
        }

        public override void Reset()
        {
            _changes.Clear();
            _nUniqueID = _charge_Count = _charge_Time = 0;
        }
    }
}
