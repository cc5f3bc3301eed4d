/*
 * Holds a store's id, its free-buy count and a synced list of goods, and serializes them either in
 * full or as deltas. The int fields log indexed changes through Set. The goods list reports its
 * own changes through the hook wired in OnInitialized, which only raises a flag. A delta then
 * appends the list's own delta after a bool. Refresh copies another store through the public
 * setters, so copied values are recorded as changes too.
 */
using System.Collections.Generic;
using JalveDex;
using Mirror;

namespace RougeSkill
{
    /// <summary>
    /// The run's store as one player sees it: store id, free buys left and the goods on offer. The
    /// player's own copy (PartnerNetworkEntity.m_storeData) is refreshed from the store manager's.
    /// </summary>
    [GHSyncObject]
    public class SyncStoreData : SyncObject
    {
        [GHSyncVar(false)] int _nStoreId;
        [GHSyncVar(false)] int _nFreeBuyCount;
        [GHSyncList(true)] readonly SyncObjectList<SyncGoodsData> _szCurrentGoodList = new SyncObjectList<SyncGoodsData>();

        public Partner m_pOwner;

        readonly List<BaseChange> _changes = new List<BaseChange>();
        bool _goodsDirty;

        public int m_nStoreId { get => _nStoreId; set => Set(ref _nStoreId, value, 0); }
        public int m_nFreeBuyCount { get => _nFreeBuyCount; set => Set(ref _nFreeBuyCount, value, 1); }
        public SyncObjectList<SyncGoodsData> m_szCurrentGoodList => _szCurrentGoodList;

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

        /// <summary>
        /// The list shares this object's recording and write checks, and its changes reach this
        /// object's OnDirty. Until this runs, list changes do not mark the store dirty or set the
        /// flag.
        /// </summary>
        public override void OnInitialized()
        {
            _szCurrentGoodList.IsRecording = IsRecording;
            _szCurrentGoodList.IsWritable = IsWritable;
            _szCurrentGoodList.OnDirty = () =>
            {
                _goodsDirty = true;
                OnDirty?.Invoke();
            };
        }

        /// <summary>
        /// Takes the state of another store: its id, free buys and goods (changed goods are updated in
        /// place, the list is rebuilt when the goods differ in number).
        /// </summary>
        public void Refresh(SyncStoreData data)
        {
            if (data == null || ReferenceEquals(data, this))
                return;
            m_nStoreId = data.m_nStoreId;
            m_nFreeBuyCount = data.m_nFreeBuyCount;
            // With a different count the list is rebuilt from fresh copies. With the same count
            // each goods is copied in place by position; for example, two goods replaced by two
            // other goods are overwritten in slot order without a rebuild.
            if (_szCurrentGoodList.Count != data.m_szCurrentGoodList.Count)
            {
                _szCurrentGoodList.Clear();
                foreach (var goods in data.m_szCurrentGoodList)
                {
                    var copy = new SyncGoodsData();
                    copy.CopyFrom(goods);
                    _szCurrentGoodList.Add(copy);
                }
                return;
            }
            for (int i = 0; i < data.m_szCurrentGoodList.Count; i++)
                _szCurrentGoodList[i].CopyFrom(data.m_szCurrentGoodList[i]);
        }

        /// <summary>True when a goods of this store sells this word and it can still be taken.</summary>
        public bool CheckWordEntryEffect(int wordEntryId)
        {
            // Only the first goods selling this word decides, and a later goods with the same word
            // is never checked. A word whose repeat count has reached 0 gives false.
            foreach (var goods in _szCurrentGoodList)
            {
                if (goods.m_pWordEntryData != null && goods.m_pWordEntryData.m_nWordEntryId == wordEntryId)
                    return goods.m_pWordEntryData.m_nCurRepeatCount > 0;
            }
            return false;
        }

        public SyncGoodsData GetGoods(int goodsId)
        {
            return _szCurrentGoodList.Find(g => g.m_nID == goodsId);
        }

        public override void ClearChanges()
        {
            _changes.Clear();
            _goodsDirty = false;
            _szCurrentGoodList.ClearChanges();
        }

        public override void OnSerializeAll(NetworkWriter writer)
        {
            writer.WriteVarInt(_nStoreId);
            writer.WriteVarInt(_nFreeBuyCount);
            _szCurrentGoodList.OnSerializeAll(writer);
        }

        public override void OnSerializeDelta(NetworkWriter writer)
        {
            writer.WriteVarInt(_changes.Count);
            foreach (var change in _changes)
                change.OnSerialize(writer);
            // The bool tells the reader whether a goods-list delta follows. Without it, the reader
            // could not tell list data from whatever comes next.
            writer.WriteBool(_goodsDirty);
            if (_goodsDirty)
                _szCurrentGoodList.OnSerializeDelta(writer);
        }

        public override void OnDeserializeAll(NetworkReader reader)
        {
            _nStoreId = reader.ReadVarInt();
            _nFreeBuyCount = reader.ReadVarInt();
            _szCurrentGoodList.OnDeserializeAll(reader);
        }

        public override void OnDeserializeDelta(NetworkReader reader)
        {
            // Reads index/value pairs: index 0 sets the store id, 1 sets the free-buy count, and
            // other indexes are dropped. A bool then gates the goods-list delta, mirroring
            // OnSerializeDelta.
            int count = reader.ReadVarInt();
            for (int i = 0; i < count; i++)
            {
                byte index = reader.ReadByte();
                int value = reader.ReadVarInt();
                if (index == 0) _nStoreId = value;
                else if (index == 1) _nFreeBuyCount = value;
            }
            if (reader.ReadBool())
                _szCurrentGoodList.OnDeserializeDelta(reader);
        }

        /// <summary>
        /// Zeroes the fields directly, so nothing is recorded, and empties the log and flag before
        /// resetting the list.
        /// </summary>
        public override void Reset()
        {
            _changes.Clear();
            _goodsDirty = false;
            _nStoreId = 0;
            _nFreeBuyCount = 0;
            _szCurrentGoodList.Reset();
        }
    }
}
