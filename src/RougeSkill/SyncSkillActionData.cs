/*
 * Describes one skill action as a list item: four integers, a flag, a NetworkPos and a list of
 * target net ids, kept in step over Mirror. Instead of queuing changes, each setter or list method
 * builds an index-tagged change and passes it straight out through OnDirty. For that reason
 * OnSerializeDelta writes nothing here, and OnDeserializeDelta reads exactly one change per call.
 * The target list is sent as add, remove and clear operations, while full state goes through
 * OnSerializeAll and OnDeserializeAll in a fixed order.
 */
using System;
using Mirror;
using JalveDex;

namespace RougeSkill
{
    /// <summary>
    /// 技能行为列表
    /// </summary>
    [GHSyncObject]
    [Serializable]
    public class SyncSkillActionData : SyncObjectListItem
    {
        public Action onValueChanged;

        public int m_nSkillID
        {
            get { return _nSkillID; }
            set
            {
                // An unchanged value returns early, so no change is sent.
                if (_nSkillID == value)
                {
                    return;
                }

                _nSkillID = value;
                // Index 0 must equal E_nSkillID; the other setters use 1 through 5 in the same
                // way.
                IntChange change = new IntChange(0/* 同步变量Index */, value);
                SetDirty(change);
            }
        }

        public int m_nUniqueID
        {
            get { return _nUniqueID; }
            set
            {
                if (_nUniqueID == value)
                {
                    return;
                }

                _nUniqueID = value;
                IntChange change = new IntChange(1/* 同步变量Index */, value);
                SetDirty(change);
            }
        }

        public int m_actionId
        {
            get { return _actionId; }
            set
            {
                if (_actionId == value)
                {
                    return;
                }

                _actionId = value;
                IntChange change = new IntChange(2/* 同步变量Index */, value);
                SetDirty(change);
            }
        }

        public int m_netId
        {
            get { return _netId; }
            set
            {
                if (_netId == value)
                {
                    return;
                }

                _netId = value;
                IntChange change = new IntChange(3/* 同步变量Index */, value);
                SetDirty(change);
            }
        }

        public bool m_bGetTagPos
        {
            get { return _bGetTagPos; }
            set
            {
                if (_bGetTagPos == value)
                {
                    return;
                }

                _bGetTagPos = value;
                // The bool uses a BoolChange, which the receiver reads back with ReadBool under
                // index 4.
                BoolChange change = new BoolChange(4/* 同步变量Index */, value);
                SetDirty(change);
            }
        }

        public NetworkPos m_pTagPos
        {
            get { return _pTagPos; }
            set
            {
                if (_pTagPos == value)
                {
                    return;
                }

                _pTagPos = value;
                NetworkPosChange change = new NetworkPosChange(5/* 同步变量Index */, value);
                SetDirty(change);
            }
        }

        /// <summary>
        /// Not sent as a whole in deltas; the three methods below replay each edit on the receiver.
        /// </summary>
        [GHSyncList(false)]
        private System.Collections.Generic.List<uint> _szFindTargetNetIds = new System.Collections.Generic.List<uint>();

        /// <summary>
        /// No duplicate check: adding the same id twice stores it twice on both sides, because the
        /// receiver runs the same Add.
        /// </summary>
        public void AddTargetNetId(uint netId)
        {
            _szFindTargetNetIds.Add(netId);
            UIntChange change = new UIntChange(6/* 同步变量Index */, netId);
            SetDirty(change);
        }

        /// <summary>
        /// The change is sent even when the id is absent; List.Remove then removes nothing on
        /// either side. When duplicates exist, only the first occurrence is removed.
        /// </summary>
        public void RemoveTargetNetId(uint netId)
        {
            _szFindTargetNetIds.Remove(netId);
            UIntChange change = new UIntChange(7/* 同步变量Index */, netId);
            SetDirty(change);
        }

        public void ClearTargetNetIds()
        {
            _szFindTargetNetIds.Clear();
            // NullChange carries only the index, and the receiver reads no value for
            // E_ClearTarget.
            NullChange change = new NullChange(8/* 同步变量Index */);
            SetDirty(change);
        }

        #region internal
        /// <summary>
        /// Indices 6 to 8 name list operations rather than fields. The enum is protected so derived
        /// classes overriding OnDerializeDelta can use the same numbers.
        /// </summary>
        protected enum SyncSkillActionData_FieldIndex : byte
        {
            E_nSkillID = 0,

            E_nUniqueID = 1,

            E_actionId = 2,

            E_netId = 3,

            E_bGetTagPos = 4,

            E_pTagPos = 5,

            E_AddTarget = 6,

            E_RemoveTarget = 7,

            E_ClearTarget = 8,
        }

        [GHSyncVar(false)]
        private int _nSkillID;

        [GHSyncVar(false)]
        private int _nUniqueID;

        [GHSyncVar(false)]
        private int _actionId;

        [GHSyncVar(false)]
        private int _netId;

        [GHSyncVar(false)]
        private bool _bGetTagPos;

        [GHSyncVar(false)]
        private NetworkPos _pTagPos;

        /// <summary>
        /// There is no recording check or local list. Every change goes to OnDirty as soon as it
        /// happens, which is why ClearChanges has nothing to clear.
        /// </summary>
        private void SetDirty(BaseChange changed)
        {
            OnDirty?.Invoke(changed);
        }
        #endregion
        public override void ClearChanges()
        {
        }

        public override void OnInitialized()
        {
        }

        /// <summary>
        /// 脚本初始化的时把所有属性写入，可自定义序列化内容
        /// </summary>
        /// <param name="writer"></param>
        public override void OnSerializeAll(NetworkWriter writer)
        {
            writer.WriteVarInt(_nSkillID);

            writer.WriteVarInt(_nUniqueID);

            writer.WriteVarInt(_actionId);

            writer.WriteVarInt(_netId);

            // The bool and position use their own encoders, so OnDeserializeAll must read them
            // with the matching calls at the same positions.
            writer.WriteBool(_bGetTagPos);

            NetworkPosSerializer.WriteNetworkPos(writer, _pTagPos);

            // WriteList sends the list contents, and ReadList on the receiving side rebuilds them.
            writer.WriteList(_szFindTargetNetIds);

        }

        /// <summary>
        /// 每帧把修改的内容写入，可自定义序列化内容
        /// </summary>
        /// <param name="writer"></param>
        public override void OnSerializeDelta(NetworkWriter writer)
        {
        }

        /// <summary>
        /// 客户端脚本初始化时接收数据，可自定义反序列的方式
        /// </summary>
        /// <param name="reader"></param>
        public override void OnDeserializeAll(NetworkReader reader)
        {
            _nSkillID = reader.ReadVarInt();

            _nUniqueID = reader.ReadVarInt();

            _actionId = reader.ReadVarInt();

            _netId = reader.ReadVarInt();

            _bGetTagPos = reader.ReadBool();

            _pTagPos = NetworkPosSerializer.ReadNetworkPos(reader);

            // Replaces the list instance with the one read, rather than filling the existing list.
            _szFindTargetNetIds = reader.ReadList<uint>();

        }

        public override void OnDeserializeDelta(NetworkReader reader)
        {
            // One call handles one change: an index byte followed by its payload.
            var fieldIndex = reader.ReadByte();
            OnDerializeDelta(fieldIndex, reader);
        }

        /// <summary>
        /// Virtual so a derived class can handle indices beyond 8 before or after calling this base
        /// switch.
        /// </summary>
        protected virtual void OnDerializeDelta(byte fieldIndex, NetworkReader reader)
        {
            switch (fieldIndex)
            {
                case (byte)SyncSkillActionData_FieldIndex.E_nSkillID:
                {
                    int __value__ = reader.ReadVarInt();
                    _nSkillID = __value__;
                    break;
                }

                case (byte)SyncSkillActionData_FieldIndex.E_nUniqueID:
                {
                    int __value__ = reader.ReadVarInt();
                    _nUniqueID = __value__;
                    break;
                }

                case (byte)SyncSkillActionData_FieldIndex.E_actionId:
                {
                    int __value__ = reader.ReadVarInt();
                    _actionId = __value__;
                    break;
                }

                case (byte)SyncSkillActionData_FieldIndex.E_netId:
                {
                    int __value__ = reader.ReadVarInt();
                    _netId = __value__;
                    break;
                }

                case (byte)SyncSkillActionData_FieldIndex.E_bGetTagPos:
                {
                    bool __value__ = reader.ReadBool();
                    _bGetTagPos = __value__;
                    break;
                }

                case (byte)SyncSkillActionData_FieldIndex.E_pTagPos:
                {
                    NetworkPos __value__ = NetworkPosSerializer.ReadNetworkPos(reader);
                    _pTagPos = __value__;
                    break;
                }

                case (byte)SyncSkillActionData_FieldIndex.E_AddTarget:
                {
                    // Target ids are uint, so they are read with ReadVarUInt rather than
                    // ReadVarInt.
                    uint __value__ = reader.ReadVarUInt();
                    _szFindTargetNetIds.Add(__value__);
                    break;
                }

                case (byte)SyncSkillActionData_FieldIndex.E_RemoveTarget:
                {
                    uint __value__ = reader.ReadVarUInt();
                    _szFindTargetNetIds.Remove(__value__);
                    break;
                }

                case (byte)SyncSkillActionData_FieldIndex.E_ClearTarget:
                {
                    _szFindTargetNetIds.Clear();
                    break;
                }

            }
        }

        /// <summary>
        /// 对象回收，清理脚本内的状态
        /// </summary>
        public override void Reset()
        {
            _nSkillID = 0;

            _nUniqueID = 0;

            _actionId = 0;

            _netId = 0;

            _bGetTagPos = false;

            // Resets the position to NetworkPos's default value.
            _pTagPos = default;

            // Clears the existing list in place. Like the field resets, this sends no change.
            _szFindTargetNetIds.Clear();
        }
    }

}
