/*
 * Network-synced container of two lists, skill info entries and skill effect records, that
 * forwards change tracking to those lists. OnInitialized gives each list this object's IsWritable
 * and IsRecording, plus a callback that marks that list dirty and raises this object's OnDirty.
 * Delta serialization writes this object's own change count, then for each list a flag followed,
 * when set, by the list's own delta. Full serialization writes both lists whole. ClearChanges
 * resets the queued changes, both lists' changes and both dirty flags.
 */
using System;
using System.Collections.Generic;
using Mirror;
using JalveDex;
namespace RougeSkill
{
    [GHSyncObject()]
    public class SyncSkillData : SyncObject
    {
        public Action onValueChanged;
[GHSyncList(true)]
private readonly SyncObjectList<SyncSkillInfoData> _szSkillListData = new SyncObjectList<SyncSkillInfoData>();
[GHSyncList(true)]
private readonly SyncObjectList<SyncSkillBaseData> _skillEffectDict = new SyncObjectList<SyncSkillBaseData>();

    public SyncObjectList<SyncSkillInfoData> m_szSkillListData
    {
        get => _szSkillListData;
    }

    public SyncObjectList<SyncSkillBaseData> m_skillEffectDict
    {
        get => _skillEffectDict;
    }



        /// <summary>
        /// Follows the same recording rule as the list callbacks: a change is queued and OnDirty
        /// raised only while IsRecording returns true.
        /// </summary>
        private void SetDirty(BaseChange changed)
        {
            if (IsRecording.Invoke())
            {
                _changes.Add(changed);
                OnDirty?.Invoke();
            }
        }
        private List<BaseChange> _changes = new List<BaseChange>();
        /// <summary>
        /// Set when a list reports a change, read by OnSerializeDelta to decide whether that list's
        /// delta is written, and cleared by ClearChanges.
        /// </summary>
        public bool _szSkillListData_dirtyMark = false;
        public bool _skillEffectDict_dirtyMark = false;

        public override void ClearChanges()
        {
            _changes.Clear();
            _szSkillListData.ClearChanges();

            _szSkillListData_dirtyMark = false;
            _skillEffectDict.ClearChanges();

            _skillEffectDict_dirtyMark = false;

        }

        /// <summary>
        /// Until this runs, the lists lack the shared IsWritable and IsRecording delegates, and
        /// their OnDirty does not reach this object.
        /// </summary>
        public override void OnInitialized()
        {
            _szSkillListData.IsWritable = IsWritable;
            _szSkillListData.IsRecording = IsRecording;
            _szSkillListData.OnDirty = On_szSkillListDataDirty;

            _skillEffectDict.IsWritable = IsWritable;
            _skillEffectDict.IsRecording = IsRecording;
            _skillEffectDict.OnDirty = On_skillEffectDictDirty;

        }

        private void On_szSkillListDataDirty()
        {
            _szSkillListData_dirtyMark = true;
            OnDirty?.Invoke(); // 触发字段脏标记，确保 SyncSkillData 被标记为脏
        }
        private void On_skillEffectDictDirty()
        {
            _skillEffectDict_dirtyMark = true;
            OnDirty?.Invoke(); // 触发字段脏标记，确保 SyncSkillData 被标记为脏
        }

        public override void OnSerializeAll(NetworkWriter writer)
        {
            // 全量序列化所有字段
            _szSkillListData.OnSerializeAll(writer);
            _skillEffectDict.OnSerializeAll(writer);

        }

        public override void OnSerializeDelta(NetworkWriter writer)
        {
            NetworkWriterExtensions.WriteInt(writer,_changes.Count);
            foreach (var change in _changes)
            {
                change.OnSerialize(writer);
            }
            // Example: if only the skill list changed, this writes count 0, true, the list's
            // delta, then false.
            NetworkWriterExtensions.WriteBool(writer,_szSkillListData_dirtyMark);
            if(_szSkillListData_dirtyMark)
            {
                _szSkillListData.OnSerializeDelta(writer);
            }
            NetworkWriterExtensions.WriteBool(writer,_skillEffectDict_dirtyMark);
            if(_skillEffectDict_dirtyMark)
            {
                _skillEffectDict.OnSerializeDelta(writer);
            }
        }

        public override void OnDeserializeAll(NetworkReader reader)
        {
            // 全量反序列化所有字段
            _szSkillListData.OnDeserializeAll(reader);
            // Reads in the order OnSerializeAll writes: skill list first, then effect list.
            _skillEffectDict.OnDeserializeAll(reader);

        }

        public override void OnDeserializeDelta(NetworkReader reader)
        {
            bool isChanged = false;
            var count = NetworkReaderExtensions.ReadInt(reader);
            for (int i = 0; i < count; i++)
            {
                isChanged = true;
                var fieldIndex = (SyncSkillData_FieldIndex)reader.ReadByte();
                // No case matches because this class has no plain fields of its own, so only the
                // index byte is read for each entry.
                switch (fieldIndex)
                {
                    
                }
            }
            // Each flag must be read in the order it was written so that the following list's
            // delta starts at the right byte.
            if(NetworkReaderExtensions.ReadBool(reader))
            {
                isChanged = true;
                _szSkillListData.OnDeserializeDelta(reader);
            }
            if(NetworkReaderExtensions.ReadBool(reader))
            {
                isChanged = true;
                _skillEffectDict.OnDeserializeDelta(reader);
            }
            // onValueChanged fires once per delta if anything changed, whether in this object or
            // in either list.
            if(isChanged)
                onValueChanged?.Invoke();
        }

        public override void Reset()
        {
            _changes.Clear();
            _szSkillListData.Reset();
            _skillEffectDict.Reset();
        }
        private enum SyncSkillData_FieldIndex : byte
        {
                E_szSkillListData = 0,
                E_skillEffectDict = 1,
}
    }
}
