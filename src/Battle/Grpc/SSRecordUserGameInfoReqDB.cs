/*
 * Carries a set of integer counters and identifiers, a room string and two int-to-int maps as one
 * protobuf message, and converts it to and from the protobuf wire format. Parsing goes through
 * Parser or MergeFrom(CodedInputStream) into InternalMergeFrom. Writing goes through WriteTo into
 * InternalWriteTo, and CalculateSize must count exactly the bytes InternalWriteTo emits. Fields
 * left at zero or empty are neither written nor counted. Unrecognised tags are kept in
 * _unknownFields so they survive a parse-and-write round trip. Equals, GetHashCode, the copy
 * constructor and MergeFrom(other) each walk the same field list, so a new field has to be added
 * to all of them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Battle.Grpc {

  /// <summary>
  /// Each field has a number constant, and on the wire it is preceded by a tag equal to field
  /// number times 8 plus the wire type. Field 3 (LevelId, varint type 0) gets tag 24, and field 14
  /// (LexiconsDict, length-delimited type 2) gets 14*8+2 = 114. These tags appear as the case
  /// labels in InternalMergeFrom and as the WriteRawTag arguments in InternalWriteTo, and they must
  /// stay in step with the number constants.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class SSRecordUserGameInfoReqDB : pb::IMessage<SSRecordUserGameInfoReqDB>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory builds a fresh empty instance for each parse, which ParseFrom
    /// then fills through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<SSRecordUserGameInfoReqDB> _parser = new pb::MessageParser<SSRecordUserGameInfoReqDB>(() => new SSRecordUserGameInfoReqDB());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, which is why each use either
    /// checks for null or goes through an UnknownFieldSet helper.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SSRecordUserGameInfoReqDB> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Selects this message's descriptor by its position in the reflection descriptor's message
      // list, so the index has to match the order of message types held there.
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.MessageTypes[112]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SSRecordUserGameInfoReqDB() {
    }

    /// <summary>
    /// Scalars are copied by value and the room string reference is shared, which is harmless
    /// because strings are immutable. Both maps and the unknown-field set are cloned, so editing
    /// the copy's maps does not reach the original.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SSRecordUserGameInfoReqDB(SSRecordUserGameInfoReqDB other) : this() {
      uid_ = other.uid_;
      moduleId_ = other.moduleId_;
      levelId_ = other.levelId_;
      levelLv_ = other.levelLv_;
      levelMode_ = other.levelMode_;
      finishNum_ = other.finishNum_;
      isWin_ = other.isWin_;
      teamMode_ = other.teamMode_;
      playingTime_ = other.playingTime_;
      reviveCount_ = other.reviveCount_;
      critNum_ = other.critNum_;
      partnerId_ = other.partnerId_;
      partnerSkinId_ = other.partnerSkinId_;
      lexiconsDict_ = other.lexiconsDict_.Clone();
      openMysteryBoxCount_ = other.openMysteryBoxCount_;
      pickWeapon_ = other.pickWeapon_.Clone();
      roomId_ = other.roomId_;
      hands1WeaponId_ = other.hands1WeaponId_;
      hands2WeaponId_ = other.hands2WeaponId_;
      maxDamage_ = other.maxDamage_;
      totalDamage_ = other.totalDamage_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SSRecordUserGameInfoReqDB Clone() {
      return new SSRecordUserGameInfoReqDB(this);
    }

    /// <summary>Field number for the "uid" field.</summary>
    public const int UidFieldNumber = 1;
    /// <summary>
    /// Uid, MaxDamage and TotalDamage are 64-bit and use Int64 reads, writes and size calls, while
    /// the other scalars are Int32. Changing a field's width means changing its Read, Write and
    /// Compute calls together.
    /// </summary>
    private long uid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long Uid {
      get { return uid_; }
      set {
        uid_ = value;
      }
    }

    /// <summary>Field number for the "moduleId" field.</summary>
    public const int ModuleIdFieldNumber = 2;
    private int moduleId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ModuleId {
      get { return moduleId_; }
      set {
        moduleId_ = value;
      }
    }

    /// <summary>Field number for the "levelId" field.</summary>
    public const int LevelIdFieldNumber = 3;
    private int levelId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int LevelId {
      get { return levelId_; }
      set {
        levelId_ = value;
      }
    }

    /// <summary>Field number for the "levelLv" field.</summary>
    public const int LevelLvFieldNumber = 4;
    private int levelLv_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int LevelLv {
      get { return levelLv_; }
      set {
        levelLv_ = value;
      }
    }

    /// <summary>Field number for the "levelMode" field.</summary>
    public const int LevelModeFieldNumber = 5;
    private int levelMode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int LevelMode {
      get { return levelMode_; }
      set {
        levelMode_ = value;
      }
    }

    /// <summary>Field number for the "finishNum" field.</summary>
    public const int FinishNumFieldNumber = 6;
    private int finishNum_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int FinishNum {
      get { return finishNum_; }
      set {
        finishNum_ = value;
      }
    }

    /// <summary>Field number for the "isWin" field.</summary>
    public const int IsWinFieldNumber = 7;
    private int isWin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int IsWin {
      get { return isWin_; }
      set {
        isWin_ = value;
      }
    }

    /// <summary>Field number for the "teamMode" field.</summary>
    public const int TeamModeFieldNumber = 8;
    private int teamMode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int TeamMode {
      get { return teamMode_; }
      set {
        teamMode_ = value;
      }
    }

    /// <summary>Field number for the "playingTime" field.</summary>
    public const int PlayingTimeFieldNumber = 9;
    private int playingTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int PlayingTime {
      get { return playingTime_; }
      set {
        playingTime_ = value;
      }
    }

    /// <summary>Field number for the "reviveCount" field.</summary>
    public const int ReviveCountFieldNumber = 10;
    private int reviveCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ReviveCount {
      get { return reviveCount_; }
      set {
        reviveCount_ = value;
      }
    }

    /// <summary>Field number for the "critNum" field.</summary>
    public const int CritNumFieldNumber = 11;
    private int critNum_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CritNum {
      get { return critNum_; }
      set {
        critNum_ = value;
      }
    }

    /// <summary>Field number for the "partnerId" field.</summary>
    public const int PartnerIdFieldNumber = 12;
    private int partnerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int PartnerId {
      get { return partnerId_; }
      set {
        partnerId_ = value;
      }
    }

    /// <summary>Field number for the "partner_skin_id" field.</summary>
    public const int PartnerSkinIdFieldNumber = 13;
    private int partnerSkinId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int PartnerSkinId {
      get { return partnerSkinId_; }
      set {
        partnerSkinId_ = value;
      }
    }

    /// <summary>Field number for the "lexiconsDict" field.</summary>
    public const int LexiconsDictFieldNumber = 14;
    /// <summary>
    /// Each entry of map field 14 is a nested message whose key goes under tag 8 (entry field 1,
    /// varint) and whose value goes under tag 16 (entry field 2, varint), both defaulting to 0. The
    /// entry itself goes under outer tag 114, so a map {5: 2} becomes tag 114, length 4, then the
    /// bytes 8, 5, 16, 2.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_lexiconsDict_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 114);
    /// <summary>
    /// Readonly with no setter: callers edit its contents through LexiconsDict, and parsing and
    /// merging add entries to it rather than replacing it.
    /// </summary>
    private readonly pbc::MapField<int, int> lexiconsDict_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::MapField<int, int> LexiconsDict {
      get { return lexiconsDict_; }
    }

    /// <summary>Field number for the "openMysteryBoxCount" field.</summary>
    public const int OpenMysteryBoxCountFieldNumber = 15;
    private int openMysteryBoxCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int OpenMysteryBoxCount {
      get { return openMysteryBoxCount_; }
      set {
        openMysteryBoxCount_ = value;
      }
    }

    /// <summary>Field number for the "pickWeapon" field.</summary>
    public const int PickWeaponFieldNumber = 16;
    /// <summary>
    /// Uses the same entry layout as the lexiconsDict codec, but entries go under outer tag 130
    /// (16*8+2). Because 130 exceeds 127, that tag is written as the two bytes 130, 1.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_pickWeapon_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 130);
    private readonly pbc::MapField<int, int> pickWeapon_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::MapField<int, int> PickWeapon {
      get { return pickWeapon_; }
    }

    /// <summary>Field number for the "roomId" field.</summary>
    public const int RoomIdFieldNumber = 17;
    /// <summary>
    /// Starts as the empty string rather than null, so RoomId.Length can be tested without a null
    /// check, and an empty room id counts as absent.
    /// </summary>
    private string roomId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string RoomId {
      get { return roomId_; }
      set {
        // Null is rejected with an ArgumentNullException. This keeps the non-null rule that the
        // Length checks in writing, sizing, hashing and merging rely on.
        roomId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "hands1_weapon_id" field.</summary>
    public const int Hands1WeaponIdFieldNumber = 18;
    private int hands1WeaponId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Hands1WeaponId {
      get { return hands1WeaponId_; }
      set {
        hands1WeaponId_ = value;
      }
    }

    /// <summary>Field number for the "hands2_weapon_id" field.</summary>
    public const int Hands2WeaponIdFieldNumber = 19;
    private int hands2WeaponId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Hands2WeaponId {
      get { return hands2WeaponId_; }
      set {
        hands2WeaponId_ = value;
      }
    }

    /// <summary>Field number for the "maxDamage" field.</summary>
    public const int MaxDamageFieldNumber = 20;
    private long maxDamage_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long MaxDamage {
      get { return maxDamage_; }
      set {
        maxDamage_ = value;
      }
    }

    /// <summary>Field number for the "totalDamage" field.</summary>
    public const int TotalDamageFieldNumber = 21;
    private long totalDamage_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long TotalDamage {
      get { return totalDamage_; }
      set {
        totalDamage_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // Any object that is not this message type, including null, becomes null through the as cast
      // and so compares unequal.
      return Equals(other as SSRecordUserGameInfoReqDB);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SSRecordUserGameInfoReqDB other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Uid != other.Uid) return false;
      if (ModuleId != other.ModuleId) return false;
      if (LevelId != other.LevelId) return false;
      if (LevelLv != other.LevelLv) return false;
      if (LevelMode != other.LevelMode) return false;
      if (FinishNum != other.FinishNum) return false;
      if (IsWin != other.IsWin) return false;
      if (TeamMode != other.TeamMode) return false;
      if (PlayingTime != other.PlayingTime) return false;
      if (ReviveCount != other.ReviveCount) return false;
      if (CritNum != other.CritNum) return false;
      if (PartnerId != other.PartnerId) return false;
      if (PartnerSkinId != other.PartnerSkinId) return false;
      // Maps compare by content, so two maps holding the same key-value pairs are equal whatever
      // their insertion order.
      if (!LexiconsDict.Equals(other.LexiconsDict)) return false;
      if (OpenMysteryBoxCount != other.OpenMysteryBoxCount) return false;
      if (!PickWeapon.Equals(other.PickWeapon)) return false;
      // String != compares characters, not references.
      if (RoomId != other.RoomId) return false;
      if (Hands1WeaponId != other.Hands1WeaponId) return false;
      if (Hands2WeaponId != other.Hands2WeaponId) return false;
      if (MaxDamage != other.MaxDamage) return false;
      if (TotalDamage != other.TotalDamage) return false;
      // object.Equals treats two nulls as equal, so two messages without unknown fields still
      // match. Otherwise the unknown sets themselves are compared.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default scalar, matching the zero-skipping
      // used in writing so that messages Equals accepts hash alike. For example, Uid = 3 with
      // everything else default gives 1 ^ 3 = 2, because a long of 3 hashes to 3.
      int hash = 1;
      if (Uid != 0L) hash ^= Uid.GetHashCode();
      if (ModuleId != 0) hash ^= ModuleId.GetHashCode();
      if (LevelId != 0) hash ^= LevelId.GetHashCode();
      if (LevelLv != 0) hash ^= LevelLv.GetHashCode();
      if (LevelMode != 0) hash ^= LevelMode.GetHashCode();
      if (FinishNum != 0) hash ^= FinishNum.GetHashCode();
      if (IsWin != 0) hash ^= IsWin.GetHashCode();
      if (TeamMode != 0) hash ^= TeamMode.GetHashCode();
      if (PlayingTime != 0) hash ^= PlayingTime.GetHashCode();
      if (ReviveCount != 0) hash ^= ReviveCount.GetHashCode();
      if (CritNum != 0) hash ^= CritNum.GetHashCode();
      if (PartnerId != 0) hash ^= PartnerId.GetHashCode();
      if (PartnerSkinId != 0) hash ^= PartnerSkinId.GetHashCode();
      // Map hashes are folded in without a zero check because they depend only on the map's
      // entries.
      hash ^= LexiconsDict.GetHashCode();
      if (OpenMysteryBoxCount != 0) hash ^= OpenMysteryBoxCount.GetHashCode();
      hash ^= PickWeapon.GetHashCode();
      if (RoomId.Length != 0) hash ^= RoomId.GetHashCode();
      if (Hands1WeaponId != 0) hash ^= Hands1WeaponId.GetHashCode();
      if (Hands2WeaponId != 0) hash ^= Hands2WeaponId.GetHashCode();
      if (MaxDamage != 0L) hash ^= MaxDamage.GetHashCode();
      if (TotalDamage != 0L) hash ^= TotalDamage.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces JSON text meant for logging and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to InternalWriteTo through the buffer-based write context.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order, each as tag then value, and scalars
      // equal to zero are skipped, so a reader cannot tell a zero from an absent field. For
      // example, Uid = 300 emits tag 8 followed by the varint bytes 172, 2.
      if (Uid != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Uid);
      }
      if (ModuleId != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ModuleId);
      }
      if (LevelId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(LevelId);
      }
      if (LevelLv != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(LevelLv);
      }
      if (LevelMode != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(LevelMode);
      }
      if (FinishNum != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(FinishNum);
      }
      if (IsWin != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(IsWin);
      }
      if (TeamMode != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(TeamMode);
      }
      if (PlayingTime != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(PlayingTime);
      }
      if (ReviveCount != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(ReviveCount);
      }
      if (CritNum != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(CritNum);
      }
      if (PartnerId != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(PartnerId);
      }
      if (PartnerSkinId != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(PartnerSkinId);
      }
      // Writes one tagged entry per key-value pair and nothing for an empty map, so no emptiness
      // check is needed around it.
      lexiconsDict_.WriteTo(ref output, _map_lexiconsDict_codec);
      if (OpenMysteryBoxCount != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(OpenMysteryBoxCount);
      }
      pickWeapon_.WriteTo(ref output, _map_pickWeapon_codec);
      if (RoomId.Length != 0) {
        // Field numbers 16 and up need two-byte tags: field 17 with wire type 2 gives 17*8+2 =
        // 138, whose varint form is the bytes 138 and 1.
        output.WriteRawTag(138, 1);
        output.WriteString(RoomId);
      }
      if (Hands1WeaponId != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(Hands1WeaponId);
      }
      if (Hands2WeaponId != 0) {
        output.WriteRawTag(152, 1);
        output.WriteInt32(Hands2WeaponId);
      }
      if (MaxDamage != 0L) {
        output.WriteRawTag(160, 1);
        output.WriteInt64(MaxDamage);
      }
      if (TotalDamage != 0L) {
        output.WriteRawTag(168, 1);
        output.WriteInt64(TotalDamage);
      }
      // Unknown fields are written after the known ones, so fields this class cannot decode are
      // still re-emitted.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Mirrors InternalWriteTo condition by condition. If the two disagree, output sized from
      // this result will not match the bytes actually written.
      int size = 0;
      if (Uid != 0L) {
        // The 1 counts the one-byte tag and ComputeInt64Size counts the varint, so Uid = 300 costs
        // 1 + 2 = 3 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Uid);
      }
      if (ModuleId != 0) {
        // A negative Int32 is sign-extended to 64 bits on the wire, so ModuleId = -1 costs 1 + 10
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ModuleId);
      }
      if (LevelId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LevelId);
      }
      if (LevelLv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LevelLv);
      }
      if (LevelMode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LevelMode);
      }
      if (FinishNum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FinishNum);
      }
      if (IsWin != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IsWin);
      }
      if (TeamMode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TeamMode);
      }
      if (PlayingTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayingTime);
      }
      if (ReviveCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ReviveCount);
      }
      if (CritNum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CritNum);
      }
      if (PartnerId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PartnerId);
      }
      if (PartnerSkinId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PartnerSkinId);
      }
      // Counts each entry's tag, length prefix, key and value, and adds 0 for an empty map.
      size += lexiconsDict_.CalculateSize(_map_lexiconsDict_codec);
      if (OpenMysteryBoxCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OpenMysteryBoxCount);
      }
      size += pickWeapon_.CalculateSize(_map_pickWeapon_codec);
      if (RoomId.Length != 0) {
        // The 2 counts the two-byte tag. ComputeStringSize adds the UTF-8 byte length plus its
        // length prefix, so RoomId "ab" costs 2 + 1 + 2 = 5.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(RoomId);
      }
      if (Hands1WeaponId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Hands1WeaponId);
      }
      if (Hands2WeaponId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Hands2WeaponId);
      }
      if (MaxDamage != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(MaxDamage);
      }
      if (TotalDamage != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(TotalDamage);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SSRecordUserGameInfoReqDB other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Scalars are copied only when the source value is non-zero, so a merge can never reset a
      // field to 0. Merging {Uid = 0, LevelId = 4} into {Uid = 9, LevelId = 1} yields Uid 9 and
      // LevelId 4.
      if (other.Uid != 0L) {
        Uid = other.Uid;
      }
      if (other.ModuleId != 0) {
        ModuleId = other.ModuleId;
      }
      if (other.LevelId != 0) {
        LevelId = other.LevelId;
      }
      if (other.LevelLv != 0) {
        LevelLv = other.LevelLv;
      }
      if (other.LevelMode != 0) {
        LevelMode = other.LevelMode;
      }
      if (other.FinishNum != 0) {
        FinishNum = other.FinishNum;
      }
      if (other.IsWin != 0) {
        IsWin = other.IsWin;
      }
      if (other.TeamMode != 0) {
        TeamMode = other.TeamMode;
      }
      if (other.PlayingTime != 0) {
        PlayingTime = other.PlayingTime;
      }
      if (other.ReviveCount != 0) {
        ReviveCount = other.ReviveCount;
      }
      if (other.CritNum != 0) {
        CritNum = other.CritNum;
      }
      if (other.PartnerId != 0) {
        PartnerId = other.PartnerId;
      }
      if (other.PartnerSkinId != 0) {
        PartnerSkinId = other.PartnerSkinId;
      }
      // Maps merge key by key: a key present in both takes the source's value, and keys found only
      // in this message are kept.
      foreach (var entry in other.lexiconsDict_) {
        lexiconsDict_[entry.Key] = entry.Value;
      }
      if (other.OpenMysteryBoxCount != 0) {
        OpenMysteryBoxCount = other.OpenMysteryBoxCount;
      }
      foreach (var entry in other.pickWeapon_) {
        pickWeapon_[entry.Key] = entry.Value;
      }
      // An empty source room id leaves the current one in place, following the same rule as zero
      // scalars.
      if (other.RoomId.Length != 0) {
        RoomId = other.RoomId;
      }
      if (other.Hands1WeaponId != 0) {
        Hands1WeaponId = other.Hands1WeaponId;
      }
      if (other.Hands2WeaponId != 0) {
        Hands2WeaponId = other.Hands2WeaponId;
      }
      if (other.MaxDamage != 0L) {
        MaxDamage = other.MaxDamage;
      }
      if (other.TotalDamage != 0L) {
        TotalDamage = other.TotalDamage;
      }
      // Adds the source's unknown fields to this message's set, creating the set when needed.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Hands off to InternalMergeFrom through the parse context. Existing values are overwritten
      // or added to, not cleared first, so reading into a used instance merges.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop. A scalar field that appears twice keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below is stored as an unknown field instead of failing. This
            // includes a known field number arriving with a different wire type, since the wire
            // type is part of the tag.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Uid = input.ReadInt64();
            break;
          }
          case 16: {
            ModuleId = input.ReadInt32();
            break;
          }
          case 24: {
            LevelId = input.ReadInt32();
            break;
          }
          case 32: {
            LevelLv = input.ReadInt32();
            break;
          }
          case 40: {
            LevelMode = input.ReadInt32();
            break;
          }
          case 48: {
            FinishNum = input.ReadInt32();
            break;
          }
          case 56: {
            IsWin = input.ReadInt32();
            break;
          }
          case 64: {
            TeamMode = input.ReadInt32();
            break;
          }
          case 72: {
            PlayingTime = input.ReadInt32();
            break;
          }
          case 80: {
            ReviveCount = input.ReadInt32();
            break;
          }
          case 88: {
            CritNum = input.ReadInt32();
            break;
          }
          case 96: {
            PartnerId = input.ReadInt32();
            break;
          }
          case 104: {
            PartnerSkinId = input.ReadInt32();
            break;
          }
          // Each occurrence of tag 114 carries one map entry. AddEntriesFrom decodes it with the
          // same codec used for writing and adds it to the existing map.
          case 114: {
            lexiconsDict_.AddEntriesFrom(ref input, _map_lexiconsDict_codec);
            break;
          }
          case 120: {
            OpenMysteryBoxCount = input.ReadInt32();
            break;
          }
          case 130: {
            pickWeapon_.AddEntriesFrom(ref input, _map_pickWeapon_codec);
            break;
          }
          // Cases for fields 16 and up use the full tag value 138 rather than its two wire bytes,
          // because ReadTag has already decoded the varint.
          case 138: {
            RoomId = input.ReadString();
            break;
          }
          case 144: {
            Hands1WeaponId = input.ReadInt32();
            break;
          }
          case 152: {
            Hands2WeaponId = input.ReadInt32();
            break;
          }
          // Int64 fields share the varint wire type with Int32, so this tag is 20*8+0 = 160.
          case 160: {
            MaxDamage = input.ReadInt64();
            break;
          }
          case 168: {
            TotalDamage = input.ReadInt64();
            break;
          }
        }
      }
    }
  }

}

#endregion
