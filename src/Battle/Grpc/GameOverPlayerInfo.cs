/*
 * Holds one player's end-of-game record as a protobuf message and converts it to and from the
 * protobuf wire format. It carries scalar ids, damage and energy values, lists of weapon, equip
 * and candidate messages, one int list and three int-to-int maps. InternalWriteTo emits fields in
 * ascending field-number order and skips scalars left at zero or empty, and CalculateSize must
 * count exactly the bytes that writer produces. InternalMergeFrom reads tags until the input ends,
 * dispatches on each wire tag, and keeps any tag it does not recognise in _unknownFields so that
 * tag is written back out later. Equals, GetHashCode, the copy constructor, MergeFrom and both
 * serializers each walk the same field list, so a new field has to be added to all of them.
 */
namespace Battle.Grpc {

  #region Messages
  /// <summary>
  /// The public WriteTo and MergeFrom methods route through the explicit IBufferMessage members
  /// further down, and those members do the actual byte-level work.
  /// </summary>
  public sealed class GameOverPlayerInfo : Google.Protobuf.IMessage<GameOverPlayerInfo>
      , Google.Protobuf.IMessage
      , System.IEquatable<GameOverPlayerInfo>
      , Google.Protobuf.IDeepCloneable<GameOverPlayerInfo>
      , Google.Protobuf.IBufferMessage {
    /// <summary>
    /// Parsing starts from an empty instance built by this factory and then merges the incoming
    /// bytes into it, so any field absent from the input keeps its default.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<GameOverPlayerInfo> _parser = new Google.Protobuf.MessageParser<GameOverPlayerInfo>(() => new GameOverPlayerInfo());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, which is why the hash, write and
    /// size code all check it for null first.
    /// </summary>
    private Google.Protobuf.UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public static Google.Protobuf.MessageParser<GameOverPlayerInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Looks up position 17 in the message list of SsBattleReflection's file descriptor, so this
      // index has to match where the message sits in that descriptor.
      get { return global::Battle.Grpc.SsBattleReflection.Descriptor.MessageTypes[17]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public GameOverPlayerInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public GameOverPlayerInfo(GameOverPlayerInfo other) : this() {
      // Scalars and the string are plain assignments, which is enough because strings are
      // immutable.
      uid_ = other.uid_;
      name_ = other.name_;
      partnerId_ = other.partnerId_;
      maxDamage_ = other.maxDamage_;
      totalDamage_ = other.totalDamage_;
      // Each list and map gets its own Clone, so appending to or removing from one message's
      // collection later does not change the other message.
      weaponInfo_ = other.weaponInfo_.Clone();
      battleItems_ = other.battleItems_.Clone();
      moneyList_ = other.moneyList_.Clone();
      pickEquipList_ = other.pickEquipList_.Clone();
      liuPaiList_ = other.liuPaiList_.Clone();
      pickLexiconsList_ = other.pickLexiconsList_.Clone();
      bringWeaponInfo_ = other.bringWeaponInfo_.Clone();
      partnerSkinId_ = other.partnerSkinId_;
      costEnergy_ = other.costEnergy_;
      preCostEnergy_ = other.preCostEnergy_;
      bringWeaponStatus_ = other.bringWeaponStatus_;
      pendingWeaponLibrary_ = other.pendingWeaponLibrary_.Clone();
      // Unknown fields are cloned too, so a copied message still writes back any tags it could not
      // interpret.
      _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public GameOverPlayerInfo Clone() {
      return new GameOverPlayerInfo(this);
    }

    /// <summary>Field number for the "uid" field.</summary>
    public const int UidFieldNumber = 1;
    private long uid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public long Uid {
      get { return uid_; }
      set {
        uid_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    /// <summary>
    /// Starts as an empty string rather than null, and the setter keeps it non-null, which is why
    /// other methods can read Name.Length without a null check.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public string Name {
      get { return name_; }
      set {
        // Assigning null throws an ArgumentNullException instead of storing null; an empty string
        // is the way to clear the field.
        name_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "partner_id" field.</summary>
    public const int PartnerIdFieldNumber = 3;
    private int partnerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public int PartnerId {
      get { return partnerId_; }
      set {
        partnerId_ = value;
      }
    }
    /// <summary>Field number for the "max_damage" field.</summary>
    public const int MaxDamageFieldNumber = 4;
    private long maxDamage_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public long MaxDamage {
      get { return maxDamage_; }
      set {
        maxDamage_ = value;
      }
    }

    /// <summary>Field number for the "total_damage" field.</summary>
    public const int TotalDamageFieldNumber = 5;
    private long totalDamage_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public long TotalDamage {
      get { return totalDamage_; }
      set {
        totalDamage_ = value;
      }
    }

    /// <summary>Field number for the "weapon_info" field.</summary>
    public const int WeaponInfoFieldNumber = 6;
    /// <summary>
    /// Tag 50 is field 6 shifted left by three bits with wire type 2, the length-delimited type,
    /// because each element is an embedded message.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<global::Battle.Grpc.GameOverWeaponRes> _repeated_weaponInfo_codec
        = Google.Protobuf.FieldCodec.ForMessage(50, global::Battle.Grpc.GameOverWeaponRes.Parser);
    /// <summary>
    /// The field is readonly and the property has no setter, so callers change the list in place
    /// through Add, Clear and similar calls rather than replacing it.
    /// </summary>
    private readonly Google.Protobuf.Collections.RepeatedField<global::Battle.Grpc.GameOverWeaponRes> weaponInfo_ = new Google.Protobuf.Collections.RepeatedField<global::Battle.Grpc.GameOverWeaponRes>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public Google.Protobuf.Collections.RepeatedField<global::Battle.Grpc.GameOverWeaponRes> WeaponInfo {
      get { return weaponInfo_; }
    }

    /// <summary>Field number for the "battle_items" field.</summary>
    public const int BattleItemsFieldNumber = 7;
    /// <summary>
    /// Every map entry is encoded as a small message: the key uses tag 8 (entry field 1, varint),
    /// the value uses tag 16 (entry field 2, varint), both default to 0, and the whole entry is
    /// framed by tag 58, which is field 7 with wire type 2.
    /// </summary>
    private static readonly Google.Protobuf.Collections.MapField<int, int>.Codec _map_battleItems_codec
        = new Google.Protobuf.Collections.MapField<int, int>.Codec(
            Google.Protobuf.FieldCodec.ForInt32(8, 0),
            Google.Protobuf.FieldCodec.ForInt32(16, 0),
            58);
    private readonly Google.Protobuf.Collections.MapField<int, int> battleItems_ = new Google.Protobuf.Collections.MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public Google.Protobuf.Collections.MapField<int, int> BattleItems {
      get { return battleItems_; }
    }

    /// <summary>Field number for the "money_list" field.</summary>
    public const int MoneyListFieldNumber = 8;
    /// <summary>
    /// Uses the same key and value layout as the battle_items map; only the outer tag differs, 66,
    /// which is field 8 with wire type 2.
    /// </summary>
    private static readonly Google.Protobuf.Collections.MapField<int, int>.Codec _map_moneyList_codec
        = new Google.Protobuf.Collections.MapField<int, int>.Codec(
            Google.Protobuf.FieldCodec.ForInt32(8, 0),
            Google.Protobuf.FieldCodec.ForInt32(16, 0),
            66);
    private readonly Google.Protobuf.Collections.MapField<int, int> moneyList_ = new Google.Protobuf.Collections.MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public Google.Protobuf.Collections.MapField<int, int> MoneyList {
      get { return moneyList_; }
    }

    /// <summary>Field number for the "pick_equip_list" field.</summary>
    public const int PickEquipListFieldNumber = 9;
    private static readonly Google.Protobuf.FieldCodec<global::Battle.Grpc.SSEquipList> _repeated_pickEquipList_codec
        = Google.Protobuf.FieldCodec.ForMessage(74, global::Battle.Grpc.SSEquipList.Parser);
    private readonly Google.Protobuf.Collections.RepeatedField<global::Battle.Grpc.SSEquipList> pickEquipList_ = new Google.Protobuf.Collections.RepeatedField<global::Battle.Grpc.SSEquipList>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public Google.Protobuf.Collections.RepeatedField<global::Battle.Grpc.SSEquipList> PickEquipList {
      get { return pickEquipList_; }
    }

    /// <summary>Field number for the "liu_pai_list" field.</summary>
    public const int LiuPaiListFieldNumber = 10;
    /// <summary>
    /// Tag 82 is field 10 with wire type 2, so this codec writes the ints packed into one
    /// length-delimited block.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<int> _repeated_liuPaiList_codec
        = Google.Protobuf.FieldCodec.ForInt32(82);
    private readonly Google.Protobuf.Collections.RepeatedField<int> liuPaiList_ = new Google.Protobuf.Collections.RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public Google.Protobuf.Collections.RepeatedField<int> LiuPaiList {
      get { return liuPaiList_; }
    }

    /// <summary>Field number for the "pick_lexicons_list" field.</summary>
    public const int PickLexiconsListFieldNumber = 11;
    /// <summary>
    /// Uses the same entry layout as the other two maps, framed by tag 90, which is field 11 with
    /// wire type 2.
    /// </summary>
    private static readonly Google.Protobuf.Collections.MapField<int, int>.Codec _map_pickLexiconsList_codec
        = new Google.Protobuf.Collections.MapField<int, int>.Codec(
            Google.Protobuf.FieldCodec.ForInt32(8, 0),
            Google.Protobuf.FieldCodec.ForInt32(16, 0),
            90);
    private readonly Google.Protobuf.Collections.MapField<int, int> pickLexiconsList_ = new Google.Protobuf.Collections.MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public Google.Protobuf.Collections.MapField<int, int> PickLexiconsList {
      get { return pickLexiconsList_; }
    }

    /// <summary>Field number for the "bring_weapon_info" field.</summary>
    public const int BringWeaponInfoFieldNumber = 12;
    /// <summary>
    /// Tag 98 is field 12 with wire type 2, one length-delimited record for each element.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<global::Battle.Grpc.SSWeaponRes> _repeated_bringWeaponInfo_codec
        = Google.Protobuf.FieldCodec.ForMessage(98, global::Battle.Grpc.SSWeaponRes.Parser);
    private readonly Google.Protobuf.Collections.RepeatedField<global::Battle.Grpc.SSWeaponRes> bringWeaponInfo_ = new Google.Protobuf.Collections.RepeatedField<global::Battle.Grpc.SSWeaponRes>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public Google.Protobuf.Collections.RepeatedField<global::Battle.Grpc.SSWeaponRes> BringWeaponInfo {
      get { return bringWeaponInfo_; }
    }

    /// <summary>Field number for the "partner_skin_id" field.</summary>
    public const int PartnerSkinIdFieldNumber = 13;
    private int partnerSkinId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public int PartnerSkinId {
      get { return partnerSkinId_; }
      set {
        partnerSkinId_ = value;
      }
    }

    /// <summary>Field number for the "cost_energy" field.</summary>
    public const int CostEnergyFieldNumber = 14;
    private int costEnergy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public int CostEnergy {
      get { return costEnergy_; }
      set {
        costEnergy_ = value;
      }
    }

    /// <summary>Field number for the "pre_cost_energy" field.</summary>
    public const int PreCostEnergyFieldNumber = 15;
    private int preCostEnergy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public int PreCostEnergy {
      get { return preCostEnergy_; }
      set {
        preCostEnergy_ = value;
      }
    }

    /// <summary>Field number for the "bring_weapon_status" field.</summary>
    public const int BringWeaponStatusFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first field here whose number is above 15, so its tag no longer fits in one
    /// byte; see the write and size code below.
    /// </summary>
    private int bringWeaponStatus_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public int BringWeaponStatus {
      get { return bringWeaponStatus_; }
      set {
        bringWeaponStatus_ = value;
      }
    }

    /// <summary>Field number for the "pending_weapon_library" field.</summary>
    public const int PendingWeaponLibraryFieldNumber = 17;
    /// <summary>
    /// Tag 138 is field 17 with wire type 2; as a varint it takes two bytes, and the codec accounts
    /// for that when it writes and sizes elements.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<global::Battle.Grpc.SSWeaponLibraryCandidate> _repeated_pendingWeaponLibrary_codec
        = Google.Protobuf.FieldCodec.ForMessage(138, global::Battle.Grpc.SSWeaponLibraryCandidate.Parser);
    private readonly Google.Protobuf.Collections.RepeatedField<global::Battle.Grpc.SSWeaponLibraryCandidate> pendingWeaponLibrary_ = new Google.Protobuf.Collections.RepeatedField<global::Battle.Grpc.SSWeaponLibraryCandidate>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public Google.Protobuf.Collections.RepeatedField<global::Battle.Grpc.SSWeaponLibraryCandidate> PendingWeaponLibrary {
      get { return pendingWeaponLibrary_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public override bool Equals(object other) {
      // The as-cast yields null for any object that is not a GameOverPlayerInfo, and the typed
      // overload then returns false.
      return Equals(other as GameOverPlayerInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public bool Equals(GameOverPlayerInfo other) {
      // A null argument is never equal, and the same reference always is, which skips the
      // field-by-field walk.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Uid != other.Uid) return false;
      // C# string != compares characters ordinally, so names differing only in letter case count
      // as different.
      if (Name != other.Name) return false;
      if (PartnerId != other.PartnerId) return false;
      if (MaxDamage != other.MaxDamage) return false;
      if (TotalDamage != other.TotalDamage) return false;
      // Lists compare element by element in order, so the same elements in a different order make
      // the messages unequal.
      if(!weaponInfo_.Equals(other.weaponInfo_)) return false;
      if (!BattleItems.Equals(other.BattleItems)) return false;
      if (!MoneyList.Equals(other.MoneyList)) return false;
      if(!pickEquipList_.Equals(other.pickEquipList_)) return false;
      if(!liuPaiList_.Equals(other.liuPaiList_)) return false;
      if (!PickLexiconsList.Equals(other.PickLexiconsList)) return false;
      if(!bringWeaponInfo_.Equals(other.bringWeaponInfo_)) return false;
      if (PartnerSkinId != other.PartnerSkinId) return false;
      if (CostEnergy != other.CostEnergy) return false;
      if (PreCostEnergy != other.PreCostEnergy) return false;
      if (BringWeaponStatus != other.BringWeaponStatus) return false;
      if(!pendingWeaponLibrary_.Equals(other.pendingWeaponLibrary_)) return false;
      // The static object.Equals returns true when both sets are null, so two messages with no
      // unknown fields can still be equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public override int GetHashCode() {
      // Fields are combined with XOR, and scalars are mixed in only when they differ from their
      // default, mirroring the presence checks used when writing.
      int hash = 1;
      if (Uid != 0L) hash ^= Uid.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (PartnerId != 0) hash ^= PartnerId.GetHashCode();
      if (MaxDamage != 0L) hash ^= MaxDamage.GetHashCode();
      if (TotalDamage != 0L) hash ^= TotalDamage.GetHashCode();
      // Collections are always mixed in, even when they are empty, so the result depends on each
      // collection's own hash.
      hash ^= weaponInfo_.GetHashCode();
      hash ^= BattleItems.GetHashCode();
      hash ^= MoneyList.GetHashCode();
      hash ^= pickEquipList_.GetHashCode();
      hash ^= liuPaiList_.GetHashCode();
      hash ^= PickLexiconsList.GetHashCode();
      hash ^= bringWeaponInfo_.GetHashCode();
      if (PartnerSkinId != 0) hash ^= PartnerSkinId.GetHashCode();
      if (CostEnergy != 0) hash ^= CostEnergy.GetHashCode();
      if (PreCostEnergy != 0) hash ^= PreCostEnergy.GetHashCode();
      if (BringWeaponStatus != 0) hash ^= BringWeaponStatus.GetHashCode();
      hash ^= pendingWeaponLibrary_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public override string ToString() {
      // Produces JSON-style text for logs and debugging; it is not meant to be read back as input.
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Hands the stream to the buffer-based writer below instead of encoding the fields here.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
      // Tag 8 is field 1 with wire type 0, a varint; a Uid of 0 writes no bytes at all, and the
      // reader then leaves it at 0.
      if (Uid != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Uid);
      }
      if (Name.Length != 0) {
        // Tag 18 is field 2 with wire type 2, so the string is written as a length prefix followed
        // by its UTF-8 bytes.
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (PartnerId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(PartnerId);
      }
      if (MaxDamage != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(MaxDamage);
      }
      if (TotalDamage != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(TotalDamage);
      }
      // Each collection writes its own tags through its codec and writes nothing when it is empty.
      weaponInfo_.WriteTo(ref output, _repeated_weaponInfo_codec);
      battleItems_.WriteTo(ref output, _map_battleItems_codec);
      moneyList_.WriteTo(ref output, _map_moneyList_codec);
      pickEquipList_.WriteTo(ref output, _repeated_pickEquipList_codec);
      // The packed codec writes a single tag 82, then the byte length, then all the varints, and
      // skips the block when the list is empty.
      liuPaiList_.WriteTo(ref output, _repeated_liuPaiList_codec);
      pickLexiconsList_.WriteTo(ref output, _map_pickLexiconsList_codec);
      bringWeaponInfo_.WriteTo(ref output, _repeated_bringWeaponInfo_codec);
      if (PartnerSkinId != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(PartnerSkinId);
      }
      if (CostEnergy != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(CostEnergy);
      }
      if (PreCostEnergy != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(PreCostEnergy);
      }
      if (BringWeaponStatus != 0) {
        // Tag 128 is field 16 shifted left three bits; as a varint, 128 needs two bytes, 0x80 then
        // 0x01, so both are written here.
        output.WriteRawTag(128, 1);
        output.WriteInt32(BringWeaponStatus);
      }
      pendingWeaponLibrary_.WriteTo(ref output, _repeated_pendingWeaponLibrary_codec);
      // Unknown fields go last, so tags this class could not read survive a round trip through
      // parse and write.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public int CalculateSize() {
      // The total must equal the number of bytes InternalWriteTo emits, so each branch uses the
      // same presence test as the writer.
      int size = 0;
      if (Uid != 0L) {
        // The 1 counts the single tag byte, which is enough for field numbers 1 to 15 with any
        // wire type.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Uid);
      }
      if (Name.Length != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
      }
      if (PartnerId != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(PartnerId);
      }
      if (MaxDamage != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(MaxDamage);
      }
      if (TotalDamage != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(TotalDamage);
      }
      // Codec sizes include each element's tag and length prefix, or the one packed header for the
      // int list.
      size += weaponInfo_.CalculateSize(_repeated_weaponInfo_codec);
      size += battleItems_.CalculateSize(_map_battleItems_codec);
      size += moneyList_.CalculateSize(_map_moneyList_codec);
      size += pickEquipList_.CalculateSize(_repeated_pickEquipList_codec);
      size += liuPaiList_.CalculateSize(_repeated_liuPaiList_codec);
      size += pickLexiconsList_.CalculateSize(_map_pickLexiconsList_codec);
      size += bringWeaponInfo_.CalculateSize(_repeated_bringWeaponInfo_codec);
      if (PartnerSkinId != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(PartnerSkinId);
      }
      if (CostEnergy != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(CostEnergy);
      }
      if (PreCostEnergy != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(PreCostEnergy);
      }
      if (BringWeaponStatus != 0) {
        // The 2 matches the two tag bytes written for field 16, and the value itself is sized
        // separately.
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(BringWeaponStatus);
      }
      size += pendingWeaponLibrary_.CalculateSize(_repeated_pendingWeaponLibrary_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public void MergeFrom(GameOverPlayerInfo other) {
      // Merging null is a no-op and does not throw.
      if (other == null) {
        return;
      }
      // A scalar is copied only when the source holds a non-default value, so a merge can never
      // reset Uid back to 0.
      if (other.Uid != 0L) {
        Uid = other.Uid;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.PartnerId != 0) {
        PartnerId = other.PartnerId;
      }
      if (other.MaxDamage != 0L) {
        MaxDamage = other.MaxDamage;
      }
      if (other.TotalDamage != 0L) {
        TotalDamage = other.TotalDamage;
      }
      // Lists are appended, not replaced: merging a source that holds 2 weapon entries into one
      // that holds 3 leaves 5.
      weaponInfo_.Add(other.weaponInfo_);
      // Map entries from the source are added into this message's map; the source map itself is
      // not changed.
      battleItems_.Add(other.battleItems_);
      moneyList_.Add(other.moneyList_);
      pickEquipList_.Add(other.pickEquipList_);
      liuPaiList_.Add(other.liuPaiList_);
      pickLexiconsList_.Add(other.pickLexiconsList_);
      bringWeaponInfo_.Add(other.bringWeaponInfo_);
      if (other.PartnerSkinId != 0) {
        PartnerSkinId = other.PartnerSkinId;
      }
      if (other.CostEnergy != 0) {
        CostEnergy = other.CostEnergy;
      }
      if (other.PreCostEnergy != 0) {
        PreCostEnergy = other.PreCostEnergy;
      }
      if (other.BringWeaponStatus != 0) {
        BringWeaponStatus = other.BringWeaponStatus;
      }
      pendingWeaponLibrary_.Add(other.pendingWeaponLibrary_);
      // Combines both unknown-field sets, and the result stays null when both are null.
      _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      // Hands the stream to the buffer-based parser below, which holds the field dispatch.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "34.0")]
    void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the input or the current length limit is used up, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // A tag without a matching case is stored rather than dropped or rejected, and C#
            // picks the matching case regardless of where default is placed.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // When the same scalar tag appears more than once, each read overwrites the last, so
            // the final occurrence wins.
            Uid = input.ReadInt64();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            PartnerId = input.ReadInt32();
            break;
          }
          case 32: {
            MaxDamage = input.ReadInt64();
            break;
          }
          case 40: {
            TotalDamage = input.ReadInt64();
            break;
          }
          case 50: {
            // Each tag 50 carries exactly one element, so repeated tags keep appending to the
            // list.
            weaponInfo_.AddEntriesFrom(ref input, _repeated_weaponInfo_codec);
            break;
          }
          case 58: {
            // Each tag 58 carries one entry; under protobuf rules, a key that appears twice keeps
            // the value read last.
            battleItems_.AddEntriesFrom(ref input, _map_battleItems_codec);
            break;
          }
          case 66: {
            moneyList_.AddEntriesFrom(ref input, _map_moneyList_codec);
            break;
          }
          case 74: {
            pickEquipList_.AddEntriesFrom(ref input, _repeated_pickEquipList_codec);
            break;
          }
          // Tag 82 is the packed form and tag 80 is a single unpacked varint (field 10, wire type
          // 0); the parser accepts both so either encoding reads into the same list.
          case 82:
          case 80: {
            liuPaiList_.AddEntriesFrom(ref input, _repeated_liuPaiList_codec);
            break;
          }
          case 90: {
            pickLexiconsList_.AddEntriesFrom(ref input, _map_pickLexiconsList_codec);
            break;
          }
          case 98: {
            bringWeaponInfo_.AddEntriesFrom(ref input, _repeated_bringWeaponInfo_codec);
            break;
          }
          case 104: {
            PartnerSkinId = input.ReadInt32();
            break;
          }
          case 112: {
            CostEnergy = input.ReadInt32();
            break;
          }
          case 120: {
            PreCostEnergy = input.ReadInt32();
            break;
          }
          // 128 is the value of the two-byte varint tag 0x80 0x01 that ReadTag decodes, so a
          // single case is enough.
          case 128: {
            BringWeaponStatus = input.ReadInt32();
            break;
          }
          case 138: {
            // Each tag 138 adds one candidate element, in the order the tags appear in the input.
            pendingWeaponLibrary_.AddEntriesFrom(ref input, _repeated_pendingWeaponLibrary_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}
