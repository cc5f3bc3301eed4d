/*
 * Holds one store goods slot as eight int fields, and while recording is on it logs each change as
 * an IntChange carrying the field's index (0 to 7) and calls OnDirty so an owner such as
 * SyncObjectList can include it in the next delta. A full serialization writes all eight values as
 * var-ints in a fixed order, and a delta writes the logged changes. The readers mirror both
 * layouts. The word reference is never written to the wire.
 */
using System.Collections.Generic;
using JalveDex;
using Mirror;

namespace RougeSkill
{
    /// <summary>
    /// One goods slot of the run's store: what it sells (an item or a word), its price in which money,
    /// and how many were bought of how many allowed (0: no limit).
    /// </summary>
    [GHSyncObject]
    public class SyncGoodsData : SyncObject
    {
        /// <summary>
        /// OnSerializeAll and OnDeserializeAll write and read these backing fields in exactly this
        /// order, so adding or reordering one means changing both methods, the property's index and
        /// the delta switch.
        /// </summary>
        [GHSyncVar(false)] int _nID;
        [GHSyncVar(false)] int _nItemId;
        [GHSyncVar(false)] int _nPrice;
        [GHSyncVar(false)] int _nPriceType;
        [GHSyncVar(false)] int _nPurchasePriceId;
        [GHSyncVar(false)] int _nBuyCount;
        [GHSyncVar(false)] int _nMaxBuyCount;
        [GHSyncVar(false)] int _nTypeC;

        /// <summary>The word this goods sells, if it sells one (not synced as a field).</summary>
        public WordEntryData m_pWordEntryData;

        /// <summary>
        /// Changes logged since the last ClearChanges, in the order they were set; a field set
        /// twice is logged twice and the reader applies both, so the later value wins.
        /// </summary>
        readonly List<BaseChange> _changes = new List<BaseChange>();

        /// <summary>
        /// The third Set argument is the field's index in deltas and must match its case in
        /// OnDeserializeDelta; for example, m_nBuyCount is 5 in both places.
        /// </summary>
        public int m_nID { get => _nID; set => Set(ref _nID, value, 0); }
        public int m_nItemId { get => _nItemId; set => Set(ref _nItemId, value, 1); }
        public int m_nPrice { get => _nPrice; set => Set(ref _nPrice, value, 2); }
        public int m_nPriceType { get => _nPriceType; set => Set(ref _nPriceType, value, 3); }
        public int m_nPurchasePriceId { get => _nPurchasePriceId; set => Set(ref _nPurchasePriceId, value, 4); }
        public int m_nBuyCount { get => _nBuyCount; set => Set(ref _nBuyCount, value, 5); }
        public int m_nMaxBuyCount { get => _nMaxBuyCount; set => Set(ref _nMaxBuyCount, value, 6); }
        public int m_nTypeC { get => _nTypeC; set => Set(ref _nTypeC, value, 7); }

        /// <summary>
        /// When the value is unchanged nothing is logged; when recording is off the field still
        /// changes, but that value reaches the other side only through a full serialization or a
        /// later logged change.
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

        /// <summary>
        /// A max of 0 or less means unlimited; with a max of 3, two bought gives true and three
        /// bought gives false.
        /// </summary>
        public bool IsCanBuy()
        {
            return m_nMaxBuyCount <= 0 || m_nBuyCount < m_nMaxBuyCount;
        }

        /// <summary>
        /// Assigns through the properties, so while recording each field that differs is logged as
        /// a delta; the word reference is only shared.
        /// </summary>
        public void CopyFrom(SyncGoodsData data)
        {
            m_nID = data.m_nID;
            m_nItemId = data.m_nItemId;
            m_nPrice = data.m_nPrice;
            m_nPriceType = data.m_nPriceType;
            m_nPurchasePriceId = data.m_nPurchasePriceId;
            m_nBuyCount = data.m_nBuyCount;
            m_nMaxBuyCount = data.m_nMaxBuyCount;
            m_nTypeC = data.m_nTypeC;
            m_pWordEntryData = data.m_pWordEntryData;
        }

        public override void ClearChanges() => _changes.Clear();

        public override void OnSerializeAll(NetworkWriter writer)
        {
            writer.WriteVarInt(_nID);
            writer.WriteVarInt(_nItemId);
            writer.WriteVarInt(_nPrice);
            writer.WriteVarInt(_nPriceType);
            writer.WriteVarInt(_nPurchasePriceId);
            writer.WriteVarInt(_nBuyCount);
            writer.WriteVarInt(_nMaxBuyCount);
            writer.WriteVarInt(_nTypeC);
        }

        /// <summary>
        /// Delta layout: the change count as a var-int, then for each change a byte index followed
        /// by a var-int value.
        /// </summary>
        public override void OnSerializeDelta(NetworkWriter writer)
        {
            writer.WriteVarInt(_changes.Count);
            foreach (var change in _changes)
                change.OnSerialize(writer);
        }

        public override void OnDeserializeAll(NetworkReader reader)
        {
            _nID = reader.ReadVarInt();
            _nItemId = reader.ReadVarInt();
            _nPrice = reader.ReadVarInt();
            _nPriceType = reader.ReadVarInt();
            _nPurchasePriceId = reader.ReadVarInt();
            _nBuyCount = reader.ReadVarInt();
            _nMaxBuyCount = reader.ReadVarInt();
            _nTypeC = reader.ReadVarInt();
        }

        /// <summary>
        /// Reads what OnSerializeDelta writes; an unknown index still consumes its var-int and is
        /// then ignored, so the stream stays aligned.
        /// </summary>
        public override void OnDeserializeDelta(NetworkReader reader)
        {
            int count = reader.ReadVarInt();
            for (int i = 0; i < count; i++)
            {
                byte index = reader.ReadByte();
                int value = reader.ReadVarInt();
                switch (index)
                {
                    case 0: _nID = value; break;
                    case 1: _nItemId = value; break;
                    case 2: _nPrice = value; break;
                    case 3: _nPriceType = value; break;
                    case 4: _nPurchasePriceId = value; break;
                    case 5: _nBuyCount = value; break;
                    case 6: _nMaxBuyCount = value; break;
                    case 7: _nTypeC = value; break;
                }
            }
        }

        /// <summary>
        /// Zeroes every field and drops the pending changes without logging anything.
        /// </summary>
        public override void Reset()
        {
            _changes.Clear();
            _nID = _nItemId = _nPrice = _nPriceType = _nPurchasePriceId = _nBuyCount = _nMaxBuyCount = _nTypeC = 0;
            m_pWordEntryData = null;
        }
    }
}
