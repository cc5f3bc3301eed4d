/*
 * Network-synced record of one skill instance: skill ID, unique ID, state, sustain time, move type
 * and action state. Each property setter stores a changed value and, while IsRecording reports
 * true, queues an IntChange tagged with the field's index and raises OnDirty. OnSerializeDelta
 * sends the queued changes and OnDeserializeDelta applies them on the receiving side, while
 * OnSerializeAll and OnDeserializeAll send every field in a fixed order. The static serializer
 * class uses the full form so Mirror can read and write the type directly. Equality and hashing
 * depend only on skill ID and unique ID.
 */
using Mirror;
using System;
using System.Collections.Generic;
using JalveDex;

public static class SyncSkillBaseDataSerializer
{
    /// <summary>
    /// Mirror picks up static Write and Read extension methods for custom types, so messages
    /// carrying this type use the full six-int snapshot rather than a delta.
    /// </summary>
    public static void WriteSyncSkillBaseData(this NetworkWriter writer,RougeSkill.SyncSkillBaseData data) => data.OnSerializeAll(writer);
    public static RougeSkill.SyncSkillBaseData ReadSyncSkillBaseData(this NetworkReader reader)
    {
        var data = new RougeSkill.SyncSkillBaseData();
        data.OnDeserializeAll(reader);
        return data;
    }
}
namespace RougeSkill
{
    [Serializable]
    [GHSyncObject()]
    public class SyncSkillBaseData : SyncObject, IEquatable<SyncSkillBaseData>
    {
        /// <summary>
        /// Raised only after applying a delta that carried at least one change. Full
        /// deserialization and Reset do not raise it.
        /// </summary>
        public Action onValueChanged;

[GHSyncVar(false)]
private int _nSkillID;
[GHSyncVar(false)]
private int _nUniqueID;
[GHSyncVar(false)]
private int _state;
[GHSyncVar(false)]
private int _sustaintime;
[GHSyncVar(false)]
private int _moveType;
[GHSyncVar(false)]
private int _skillActionState;

    /// <summary>
    /// All six properties follow the same pattern. Assigning the current value records nothing,
    /// while a changed value is stored before its change is queued, so local reads see it at once.
    /// </summary>
    public int m_nSkillID
    {
        get => _nSkillID;
        set
        {
            if( _nSkillID == value )   
                return;
            _nSkillID = value;
            // 构造变化对象并标记脏
            var changed = new IntChange((int)SyncSkillBaseData_FieldIndex.E_nSkillID, value);
            SetDirty(changed);
        }
    }

    public int m_nUniqueID
    {
        get => _nUniqueID;
        set
        {
            if( _nUniqueID == value )   
                return;
            _nUniqueID = value;
            // 构造变化对象并标记脏
            var changed = new IntChange((int)SyncSkillBaseData_FieldIndex.E_nUniqueID, value);
            SetDirty(changed);
        }
    }

    public int m_state
    {
        get => _state;
        set
        {
            if( _state == value )   
                return;
            _state = value;
            // 构造变化对象并标记脏
            var changed = new IntChange((int)SyncSkillBaseData_FieldIndex.E_state, value);
            SetDirty(changed);
        }
    }

    public int m_sustaintime
    {
        get => _sustaintime;
        set
        {
            if( _sustaintime == value )   
                return;
            _sustaintime = value;
            // 构造变化对象并标记脏
            var changed = new IntChange((int)SyncSkillBaseData_FieldIndex.E_sustaintime, value);
            SetDirty(changed);
        }
    }

    public int m_moveType
    {
        get => _moveType;
        set
        {
            if( _moveType == value )   
                return;
            _moveType = value;
            // 构造变化对象并标记脏
            var changed = new IntChange((int)SyncSkillBaseData_FieldIndex.E_moveType, value);
            SetDirty(changed);
        }
    }

    public int m_skillActionState
    {
        get => _skillActionState;
        set
        {
            if( _skillActionState == value )   
                return;
            _skillActionState = value;
            // 构造变化对象并标记脏
            var changed = new IntChange((int)SyncSkillBaseData_FieldIndex.E_skillActionState, value);
            SetDirty(changed);
        }
    }


        /// <summary>
        /// 正在录制时记录变化并设置脏标记
        /// </summary>
        /// <param name="changed">字段变化描述</param>
        private void SetDirty(BaseChange changed)
        {
            // Changes made while not recording update the field but are never queued, so they
            // reach peers only through a full snapshot.
            if (IsRecording.Invoke())
            {
                _changes.Add(changed);
                OnDirty?.Invoke();
            }
        }

        /// <summary>
        /// Changes accumulated since the last ClearChanges, in assignment order. Setting one field
        /// twice queues two entries.
        /// </summary>
        private List<BaseChange> _changes = new List<BaseChange>();

        /// <summary>
        /// 清空累计的增量变化
        /// </summary>
        public override void ClearChanges() => _changes.Clear();

        public override void OnInitialized()
        {
        }

        /// <summary>
        /// Writes six ints in field-enum order. OnDeserializeAll reads them in the same order, so
        /// adding or reordering fields must change both methods.
        /// </summary>
        public override void OnSerializeAll(NetworkWriter writer)
        {
            // 全量序列化所有字段


            NetworkWriterExtensions.WriteInt(writer, _nSkillID);


            NetworkWriterExtensions.WriteInt(writer, _nUniqueID);


            NetworkWriterExtensions.WriteInt(writer, _state);


            NetworkWriterExtensions.WriteInt(writer, _sustaintime);


            NetworkWriterExtensions.WriteInt(writer, _moveType);


            NetworkWriterExtensions.WriteInt(writer, _skillActionState);
        }

        public override void OnSerializeDelta(NetworkWriter writer)
        {
            // Layout is an int count followed by each queued change. The reader expects each
            // change as a byte field index followed by a var-int value.
            NetworkWriterExtensions.WriteInt(writer,_changes.Count);
            foreach (var change in _changes)
            {
                change.OnSerialize(writer);
            }
        }

        public override void OnDeserializeAll(NetworkReader reader)
        {
            // 全量反序列化所有字段


            _nSkillID = NetworkReaderExtensions.ReadInt(reader);


            _nUniqueID = NetworkReaderExtensions.ReadInt(reader);


            _state = NetworkReaderExtensions.ReadInt(reader);


            _sustaintime = NetworkReaderExtensions.ReadInt(reader);


            _moveType = NetworkReaderExtensions.ReadInt(reader);


            _skillActionState = NetworkReaderExtensions.ReadInt(reader);
        }

        public override void OnDeserializeDelta(NetworkReader reader)
        {
            bool isChanged = false;
            // Values go straight to the backing fields, bypassing the setters, so applying a delta
            // queues no changes of its own.
            var count = NetworkReaderExtensions.ReadInt(reader);
            for (int i = 0; i < count; i++)
            {
                isChanged = true;
                var fieldIndex = (SyncSkillBaseData_FieldIndex)reader.ReadByte();
                switch (fieldIndex)
                {
                    case SyncSkillBaseData_FieldIndex.E_nSkillID:
                        var _nSkillID_new_value = NetworkReaderExtensions.ReadVarInt(reader);
                        _nSkillID = _nSkillID_new_value;
                        break;
                    case SyncSkillBaseData_FieldIndex.E_nUniqueID:
                        var _nUniqueID_new_value = NetworkReaderExtensions.ReadVarInt(reader);
                        _nUniqueID = _nUniqueID_new_value;
                        break;
                    case SyncSkillBaseData_FieldIndex.E_state:
                        var _state_new_value = NetworkReaderExtensions.ReadVarInt(reader);
                        _state = _state_new_value;
                        break;
                    case SyncSkillBaseData_FieldIndex.E_sustaintime:
                        var _sustaintime_new_value = NetworkReaderExtensions.ReadVarInt(reader);
                        _sustaintime = _sustaintime_new_value;
                        break;
                    case SyncSkillBaseData_FieldIndex.E_moveType:
                        var _moveType_new_value = NetworkReaderExtensions.ReadVarInt(reader);
                        _moveType = _moveType_new_value;
                        break;
                    case SyncSkillBaseData_FieldIndex.E_skillActionState:
                        var _skillActionState_new_value = NetworkReaderExtensions.ReadVarInt(reader);
                        _skillActionState = _skillActionState_new_value;
                        break;
                }
            }
            if(isChanged)
                onValueChanged?.Invoke();
        }

        public override void Reset()
        {
            // Clears queued changes and zeroes every field without recording anything or raising
            // events.
            _changes.Clear();
            _nSkillID = default;
            _nUniqueID = default;
            _state = default;
            _sustaintime = default;
            _moveType = default;
            _skillActionState = default;
        }

        public bool Equals(SyncSkillBaseData other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Only the two IDs are compared, so two records of the same skill instance in
            // different states are equal. GetHashCode combines the same two IDs to stay consistent
            // with this.
            return _nSkillID == other._nSkillID && _nUniqueID == other._nUniqueID;
        }

        public override bool Equals(object obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact runtime type, so an instance of a derived type never equals a
            // base instance through this overload.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((SyncSkillBaseData) obj);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(_nSkillID, _nUniqueID);
        }

/// <summary>
/// These byte values are written on the wire as field tags, so both ends must agree on them.
/// </summary>
private enum SyncSkillBaseData_FieldIndex : byte
{
            E_nSkillID = 0,
            E_nUniqueID = 1,
            E_state = 2,
            E_sustaintime = 3,
            E_moveType = 4,
            E_skillActionState = 5,
}
    }
}
