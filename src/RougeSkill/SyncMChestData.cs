/*
 * Holds eight integer values for one chest and keeps a receiving copy in step through Mirror's
 * NetworkWriter and NetworkReader. Setting a property to a new value while recording queues an
 * IntChange tagged with that field's index and raises OnDirty. OnSerializeDelta writes the queued
 * changes, and OnDeserializeDelta on the other side applies them by index and fires onValueChanged
 * once. OnSerializeAll and OnDeserializeAll carry the whole state in a fixed order, and Reset
 * zeroes everything. Until ClearChanges or Reset empties the queue, each OnSerializeDelta writes
 * the same changes again.
 */
using System;
using System.Collections.Generic;
using Mirror;
using JalveDex;

namespace RougeSkill
{
    [GHSyncObject]//同步脚本
    [Serializable]
    public class SyncMChestData : SyncObject
    {
        public int m_ruleId
        {
            get { return _ruleId; }
            set
            {
                // Assigning the current value returns here, so repeated writes of an unchanged
                // number queue nothing and send nothing.
                if (_ruleId == value)
                {
                    return;
                }

                _ruleId = value;
                // The literal index must equal SyncMChestData_FieldIndex.E_ruleId, because the
                // receiver picks the field to update by this byte alone.
                IntChange change = new IntChange(0/* 同步变量Index */, value);
                SetDirty(change);
            }
        }

        public int m_npcId
        {
            get { return _npcId; }
            set
            {
                if (_npcId == value)
                {
                    return;
                }

                _npcId = value;
                IntChange change = new IntChange(1/* 同步变量Index */, value);
                SetDirty(change);
            }
        }

        public int m_nChapter
        {
            get { return _nChapter; }
            set
            {
                if (_nChapter == value)
                {
                    return;
                }

                _nChapter = value;
                // Index 2 pairs with E_nChapter; each setter below uses the next index in the same
                // way, up to 7 for m_times.
                IntChange change = new IntChange(2/* 同步变量Index */, value);
                SetDirty(change);
            }
        }

        public int m_canRefreshTimes
        {
            get { return _canRefreshTimes; }
            set
            {
                if (_canRefreshTimes == value)
                {
                    return;
                }

                _canRefreshTimes = value;
                IntChange change = new IntChange(3/* 同步变量Index */, value);
                SetDirty(change);
            }
        }

        public int m_chestGroupId
        {
            get { return _chestGroupId; }
            set
            {
                if (_chestGroupId == value)
                {
                    return;
                }

                _chestGroupId = value;
                IntChange change = new IntChange(4/* 同步变量Index */, value);
                SetDirty(change);
            }
        }

        public int m_npcUsed
        {
            get { return _npcUsed; }
            set
            {
                if (_npcUsed == value)
                {
                    return;
                }

                _npcUsed = value;
                IntChange change = new IntChange(5/* 同步变量Index */, value);
                SetDirty(change);
            }
        }

        public int m_buyWordEntity
        {
            get { return _buyWordEntity; }
            set
            {
                if (_buyWordEntity == value)
                {
                    return;
                }

                _buyWordEntity = value;
                IntChange change = new IntChange(6/* 同步变量Index */, value);
                SetDirty(change);
            }
        }

        public int m_times
        {
            get { return _times; }
            set
            {
                if (_times == value)
                {
                    return;
                }

                _times = value;
                IntChange change = new IntChange(7/* 同步变量Index */, value);
                SetDirty(change);
            }
        }

        #region internal
        /// <summary>
        /// Each value is the byte that precedes a changed value in a delta, and it must match the
        /// literal passed by the matching setter. If one side is renumbered without the other, the
        /// receiver writes values into the wrong field without any error.
        /// </summary>
        private enum SyncMChestData_FieldIndex : byte//同步变量的序号
        {
            E_ruleId = 0,

            E_npcId = 1,

            E_nChapter = 2,

            E_canRefreshTimes = 3,

            E_chestGroupId = 4,

            E_npcUsed = 5,

            E_buyWordEntity = 6,

            E_times = 7,
        }

        /// <summary>
        /// The backing fields are assigned directly by the deserializers and Reset, bypassing the
        /// setters, so those paths never queue changes.
        /// </summary>
        [GHSyncVar(false)]
        private int _ruleId;

        [GHSyncVar(false)]
        private int _npcId;

        [GHSyncVar(false)]
        private int _nChapter;

        [GHSyncVar(false)]
        private int _canRefreshTimes;

        [GHSyncVar(false)]
        private int _chestGroupId;

        [GHSyncVar(false)]
        private int _npcUsed;

        [GHSyncVar(false)]
        private int _buyWordEntity;

        [GHSyncVar(false)]
        private int _times;

        #endregion

        /// <summary>
        /// Raised only from OnDeserializeDelta, once per delta that carried at least one change. It
        /// is not raised by the setters or by OnDeserializeAll.
        /// </summary>
        public Action onValueChanged;//脚本的数据改变事件

        /// <summary>
        /// Holds pending changes in the order the setters ran. A field set twice between clears
        /// appears twice, and the receiver applies both in order, so the last value wins: setting
        /// m_times to 1 and then 2 queues two entries, and the receiver ends at 2.
        /// </summary>
        private List<BaseChange> _changes = new List<BaseChange>();//脚本修改值的列表

        private void SetDirty(BaseChange changed)
        {
            // When recording is off, the field still changes locally but nothing is queued and
            // OnDirty is not raised. The new value then misses the next delta, though
            // OnSerializeAll still writes it.
            if (IsRecording())
            {
                _changes.Add(changed);
                OnDirty?.Invoke();
            }
        }

        public override void ClearChanges()
        {
            _changes.Clear();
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
            // Values go out with no index, so this order must match OnDeserializeAll exactly.
            // VarInt keeps small numbers short.
            writer.WriteVarInt(_ruleId);

            writer.WriteVarInt(_npcId);

            writer.WriteVarInt(_nChapter);

            writer.WriteVarInt(_canRefreshTimes);

            writer.WriteVarInt(_chestGroupId);

            writer.WriteVarInt(_npcUsed);

            writer.WriteVarInt(_buyWordEntity);

            writer.WriteVarInt(_times);
        }

        /// <summary>
        /// 每帧把修改的内容写入，可自定义序列化内容
        /// </summary>
        /// <param name="writer"></param>
        public override void OnSerializeDelta(NetworkWriter writer)
        {
            // The count comes first so the reader knows how many index/value pairs follow. An
            // empty queue writes only a zero, and the receiver then skips onValueChanged.
            writer.WriteVarInt(_changes.Count);
            foreach (var change in _changes)
            {
                change.OnSerialize(writer);
            }
        }

        /// <summary>
        /// 客户端脚本初始化时接收数据，可自定义反序列的方式
        /// </summary>
        /// <param name="reader"></param>
        public override void OnDeserializeAll(NetworkReader reader)
        {
            _ruleId = reader.ReadVarInt();

            _npcId = reader.ReadVarInt();

            _nChapter = reader.ReadVarInt();

            _canRefreshTimes = reader.ReadVarInt();

            _chestGroupId = reader.ReadVarInt();

            _npcUsed = reader.ReadVarInt();

            _buyWordEntity = reader.ReadVarInt();

            _times = reader.ReadVarInt();
        }

        /// <summary>
        /// 客户端接收数据，可自定义反序列的方式
        /// </summary>
        /// <param name="reader"></param>
        public override void OnDeserializeDelta(NetworkReader reader)
        {
            bool isAnyChanged = false;
            // Each entry is read as one index byte followed by its value.
            int length = reader.ReadVarInt();
            for (int i = 0; i < length; i++)
            {
                // Set inside the loop, so it becomes true only when the count is above zero.
                isAnyChanged = true;
                byte fieldIndex = reader.ReadByte();
                switch (fieldIndex)
                {
                    case (byte)SyncMChestData_FieldIndex.E_ruleId:
                        {
                            int __value__ = reader.ReadVarInt();
                            _ruleId = __value__;
                            break;
                        }

                    case (byte)SyncMChestData_FieldIndex.E_npcId:
                        {
                            int __value__ = reader.ReadVarInt();
                            _npcId = __value__;
                            break;
                        }

                    case (byte)SyncMChestData_FieldIndex.E_nChapter:
                        {
                            int __value__ = reader.ReadVarInt();
                            _nChapter = __value__;
                            break;
                        }

                    case (byte)SyncMChestData_FieldIndex.E_canRefreshTimes:
                        {
                            int __value__ = reader.ReadVarInt();
                            _canRefreshTimes = __value__;
                            break;
                        }

                    case (byte)SyncMChestData_FieldIndex.E_chestGroupId:
                        {
                            int __value__ = reader.ReadVarInt();
                            _chestGroupId = __value__;
                            break;
                        }

                    case (byte)SyncMChestData_FieldIndex.E_npcUsed:
                        {
                            int __value__ = reader.ReadVarInt();
                            _npcUsed = __value__;
                            break;
                        }

                    case (byte)SyncMChestData_FieldIndex.E_buyWordEntity:
                        {
                            int __value__ = reader.ReadVarInt();
                            _buyWordEntity = __value__;
                            break;
                        }

                    case (byte)SyncMChestData_FieldIndex.E_times:
                        {
                            int __value__ = reader.ReadVarInt();
                            _times = __value__;
                            break;
                        }
                }
            }

            // A single callback covers the whole batch, no matter how many fields changed.
            if (isAnyChanged)
            {
                onValueChanged?.Invoke();//回调数据改变事件
            }
        }

        /// <summary>
        /// 对象回收，清理脚本内的状态
        /// </summary>
        public override void Reset()
        {
            // The queue is emptied first so changes from the previous use cannot appear in this
            // object's next delta. Fields are zeroed directly, so Reset itself queues nothing.
            _changes.Clear();
            _ruleId = 0;

            _npcId = 0;

            _nChapter = 0;

            _canRefreshTimes = 0;

            _chestGroupId = 0;

            _npcUsed = 0;

            _buyWordEntity = 0;

            _times = 0;

        }

        public DRCPNMChestRule pRule;


        /// <summary>
        /// Copies every value through the setters, so each field that differs queues its own change
        /// while recording, and equal fields queue nothing. For example, if only m_times differs,
        /// exactly one IntChange with index 7 is queued.
        /// </summary>
        public void Refresh(SyncMChestData data)
        {
            m_ruleId = data.m_ruleId;
    m_npcId = data.m_npcId;
    m_nChapter = data.m_nChapter;
    m_canRefreshTimes = data.m_canRefreshTimes;
    m_chestGroupId = data.m_chestGroupId;
    m_npcUsed = data.m_npcUsed;
    m_buyWordEntity = data._buyWordEntity;
    m_times = data.m_times;
        }
    }

}
