/*
 * Holds one room's result as a protobuf message of fourteen fields (two strings, eleven int32
 * values and a repeated list of RoomPlayer messages) and converts it to and from the protobuf wire
 * format. Writing goes through WriteTo, which hands the message to the output stream, and the
 * stream then calls back into InternalWriteTo. Reading goes through Parser or
 * MergeFrom(CodedInputStream), and the stream calls back into InternalMergeFrom. CalculateSize
 * must count exactly the fields that InternalWriteTo writes, because both skip the same default
 * values. Tags that this class does not recognise are kept in _unknownFields and written out
 * again, so a read-then-write round trip keeps them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Battle.Grpc {

  #region Messages
  /// <summary>
  /// 回传房间结果
  /// </summary>
  public sealed class SSSyncRoomResultInfoReq : pb::IMessage<SSSyncRoomResultInfoReq>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Each parse starts from a fresh empty instance made by this factory, so parsed messages never
    /// share state.
    /// </summary>
    private static readonly pb::MessageParser<SSSyncRoomResultInfoReq> _parser = new pb::MessageParser<SSSyncRoomResultInfoReq>(() => new SSSyncRoomResultInfoReq());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, which is why hashing, writing and
    /// sizing all check it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SSSyncRoomResultInfoReq> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The index must match this message's position in the message types of the reflection
      // descriptor, or reflection and JSON formatting would describe the wrong message.
      get { return global::Battle.Grpc.SsBattleReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SSSyncRoomResultInfoReq() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SSSyncRoomResultInfoReq(SSSyncRoomResultInfoReq other) : this() {
      // Strings and ints are copied by assignment. Strings are immutable, so sharing them between
      // the two messages is harmless.
      roomName_ = other.roomName_;
      roomId_ = other.roomId_;
      levelId_ = other.levelId_;
      levelLv_ = other.levelLv_;
      levelMode_ = other.levelMode_;
      finishNum_ = other.finishNum_;
      bossClearCount_ = other.bossClearCount_;
      status_ = other.status_;
      // Replaces the empty list from the field initializer with a clone, so adding to or removing
      // from one message's Players leaves the other's list unchanged.
      players_ = other.players_.Clone();
      isWin_ = other.isWin_;
      maxRoomNum_ = other.maxRoomNum_;
      areaTargetEnd_ = other.areaTargetEnd_;
      teamMode_ = other.teamMode_;
      playingTime_ = other.playingTime_;
      // The unknown fields are cloned as well, so the copy writes out the same unrecognised data
      // as the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SSSyncRoomResultInfoReq Clone() {
      // Clone relies on the copy constructor, so the copy has its own Players list and unknown
      // fields.
      return new SSSyncRoomResultInfoReq(this);
    }

    /// <summary>Field number for the "RoomName" field.</summary>
    public const int RoomNameFieldNumber = 1;
    /// <summary>
    /// Starts as an empty string, not null, and the setter throws ArgumentNullException on null.
    /// Because of that, the Length checks in hashing, writing, sizing and merging never meet a
    /// null.
    /// </summary>
    private string roomName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string RoomName {
      get { return roomName_; }
      set {
        roomName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RoomId" field.</summary>
    public const int RoomIdFieldNumber = 2;
    private string roomId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string RoomId {
      get { return roomId_; }
      set {
        roomId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LevelId" field.</summary>
    public const int LevelIdFieldNumber = 3;
    /// <summary>
    /// Like the other int32 fields, this defaults to 0, which is the proto3 default and is never
    /// written to the wire.
    /// </summary>
    private int levelId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int LevelId {
      get { return levelId_; }
      set {
        levelId_ = value;
      }
    }

    /// <summary>Field number for the "LevelLv" field.</summary>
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

    /// <summary>Field number for the "LevelMode" field.</summary>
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

    /// <summary>Field number for the "FinishNum" field.</summary>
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

    /// <summary>Field number for the "BossClearCount" field.</summary>
    public const int BossClearCountFieldNumber = 7;
    private int bossClearCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int BossClearCount {
      get { return bossClearCount_; }
      set {
        bossClearCount_ = value;
      }
    }

    /// <summary>Field number for the "Status" field.</summary>
    public const int StatusFieldNumber = 8;
    private int status_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "Players" field.</summary>
    public const int PlayersFieldNumber = 9;
    /// <summary>
    /// Each list element uses tag 74, which is field number 9 shifted left by three with wire type
    /// 2 (length-delimited): (9 &lt;&lt; 3) | 2 = 74.
    /// </summary>
    private static readonly pb::FieldCodec<global::Battle.Grpc.RoomPlayer> _repeated_players_codec
        = pb::FieldCodec.ForMessage(74, global::Battle.Grpc.RoomPlayer.Parser);
    /// <summary>
    /// The field is readonly and the property has no setter, so callers change the contents of the
    /// list in place and never swap it for another list.
    /// </summary>
    private readonly pbc::RepeatedField<global::Battle.Grpc.RoomPlayer> players_ = new pbc::RepeatedField<global::Battle.Grpc.RoomPlayer>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Battle.Grpc.RoomPlayer> Players {
      get { return players_; }
    }

    /// <summary>Field number for the "IsWin" field.</summary>
    public const int IsWinFieldNumber = 10;
    /// <summary>
    /// Stored as an int rather than a bool, so any nonzero value is kept and written exactly as
    /// given.
    /// </summary>
    private int isWin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int IsWin {
      get { return isWin_; }
      set {
        isWin_ = value;
      }
    }

    /// <summary>Field number for the "MaxRoomNum" field.</summary>
    public const int MaxRoomNumFieldNumber = 11;
    private int maxRoomNum_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MaxRoomNum {
      get { return maxRoomNum_; }
      set {
        maxRoomNum_ = value;
      }
    }

    /// <summary>Field number for the "AreaTargetEnd" field.</summary>
    public const int AreaTargetEndFieldNumber = 12;
    private int areaTargetEnd_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int AreaTargetEnd {
      get { return areaTargetEnd_; }
      set {
        areaTargetEnd_ = value;
      }
    }

    /// <summary>Field number for the "TeamMode" field.</summary>
    public const int TeamModeFieldNumber = 13;
    private int teamMode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int TeamMode {
      get { return teamMode_; }
      set {
        teamMode_ = value;
      }
    }

    /// <summary>Field number for the "PlayingTime" field.</summary>
    public const int PlayingTimeFieldNumber = 14;
    private int playingTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int PlayingTime {
      get { return playingTime_; }
      set {
        playingTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast gives null for any other type, and the typed overload returns false for null.
      return Equals(other as SSSyncRoomResultInfoReq);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SSSyncRoomResultInfoReq other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings are compared by value, and the scalar fields are compared in field-number order.
      // The first difference ends the check.
      if (RoomName != other.RoomName) return false;
      if (RoomId != other.RoomId) return false;
      if (LevelId != other.LevelId) return false;
      if (LevelLv != other.LevelLv) return false;
      if (LevelMode != other.LevelMode) return false;
      if (FinishNum != other.FinishNum) return false;
      if (BossClearCount != other.BossClearCount) return false;
      if (Status != other.Status) return false;
      // RepeatedField equality compares the element count and then each element in order, so the
      // same players in a different order count as unequal.
      if(!players_.Equals(other.players_)) return false;
      if (IsWin != other.IsWin) return false;
      if (MaxRoomNum != other.MaxRoomNum) return false;
      if (AreaTargetEnd != other.AreaTargetEnd) return false;
      if (TeamMode != other.TeamMode) return false;
      if (PlayingTime != other.PlayingTime) return false;
      // The static object.Equals treats two null unknown-field sets as equal, so messages that
      // never saw unknown data still compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Fields are folded in with XOR and default values are skipped. Two messages that Equals
      // accepts therefore get the same hash.
      int hash = 1;
      if (RoomName.Length != 0) hash ^= RoomName.GetHashCode();
      if (RoomId.Length != 0) hash ^= RoomId.GetHashCode();
      if (LevelId != 0) hash ^= LevelId.GetHashCode();
      if (LevelLv != 0) hash ^= LevelLv.GetHashCode();
      if (LevelMode != 0) hash ^= LevelMode.GetHashCode();
      if (FinishNum != 0) hash ^= FinishNum.GetHashCode();
      if (BossClearCount != 0) hash ^= BossClearCount.GetHashCode();
      if (Status != 0) hash ^= Status.GetHashCode();
      hash ^= players_.GetHashCode();
      if (IsWin != 0) hash ^= IsWin.GetHashCode();
      if (MaxRoomNum != 0) hash ^= MaxRoomNum.GetHashCode();
      if (AreaTargetEnd != 0) hash ^= AreaTargetEnd.GetHashCode();
      if (TeamMode != 0) hash ^= TeamMode.GetHashCode();
      if (PlayingTime != 0) hash ^= PlayingTime.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces a JSON-style text of the fields for logs and debugging, not a wire encoding.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage sends control back to InternalWriteTo, which does the field-by-field
      // encoding.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each field is written as a tag followed by its value, in field-number order, and only when
      // it differs from the default. RoomName's tag 10 is (1 << 3) | 2, marking a length-delimited
      // string.
      if (RoomName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(RoomName);
      }
      if (RoomId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(RoomId);
      }
      if (LevelId != 0) {
        // The int32 fields use wire type 0 (varint). For example, LevelId's tag is (3 << 3) | 0 =
        // 24.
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
      if (BossClearCount != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(BossClearCount);
      }
      if (Status != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Status);
      }
      // Writes every player with tag 74 followed by its length and bytes. An empty list writes
      // nothing.
      players_.WriteTo(ref output, _repeated_players_codec);
      if (IsWin != 0) {
        // Field 10 gives tag (10 << 3) | 0 = 80. The gap after 64 is where field 9, Players, sits.
        output.WriteRawTag(80);
        output.WriteInt32(IsWin);
      }
      if (MaxRoomNum != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(MaxRoomNum);
      }
      if (AreaTargetEnd != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(AreaTargetEnd);
      }
      if (TeamMode != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(TeamMode);
      }
      if (PlayingTime != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(PlayingTime);
      }
      // Unrecognised data read earlier is written last, after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Mirrors InternalWriteTo. Each tag costs one byte because every field number here is at
      // most 15, so every tag value is below 128. For example, LevelId = 300 costs 1 + 2 = 3
      // bytes, and LevelId = -1 costs 1 + 10 = 11 bytes, because negative int32 varints take ten
      // bytes.
      int size = 0;
      if (RoomName.Length != 0) {
        // The string size includes the length prefix and the UTF-8 bytes. For example, RoomName
        // "abc" costs 1 tag byte + 1 length byte + 3 bytes = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RoomName);
      }
      if (RoomId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RoomId);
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
      if (BossClearCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BossClearCount);
      }
      if (Status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Status);
      }
      // Counts the tag, length prefix and body for each player. An empty list adds 0.
      size += players_.CalculateSize(_repeated_players_codec);
      if (IsWin != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IsWin);
      }
      if (MaxRoomNum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxRoomNum);
      }
      if (AreaTargetEnd != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AreaTargetEnd);
      }
      if (TeamMode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TeamMode);
      }
      if (PlayingTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayingTime);
      }
      if (_unknownFields != null) {
        // Unknown data adds its own encoded size, so the total matches what InternalWriteTo emits.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SSSyncRoomResultInfoReq other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to "" or 0. For
      // example, if this.LevelId is 4 and other.LevelId is 0, the result keeps 4.
      if (other.RoomName.Length != 0) {
        RoomName = other.RoomName;
      }
      if (other.RoomId.Length != 0) {
        RoomId = other.RoomId;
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
      if (other.BossClearCount != 0) {
        BossClearCount = other.BossClearCount;
      }
      if (other.Status != 0) {
        Status = other.Status;
      }
      // Players are appended, not replaced, so merging the same source twice leaves duplicate
      // entries.
      players_.Add(other.players_);
      if (other.IsWin != 0) {
        IsWin = other.IsWin;
      }
      if (other.MaxRoomNum != 0) {
        MaxRoomNum = other.MaxRoomNum;
      }
      if (other.AreaTargetEnd != 0) {
        AreaTargetEnd = other.AreaTargetEnd;
      }
      if (other.TeamMode != 0) {
        TeamMode = other.TeamMode;
      }
      if (other.PlayingTime != 0) {
        PlayingTime = other.PlayingTime;
      }
      // Unknown fields from both messages are combined, and the result stays null only if both
      // were null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage sends control back to InternalMergeFrom, which reads into this existing
      // instance.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Because reading goes into
      // the current instance, a scalar that appears twice keeps its last value and players keep
      // accumulating.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below ends up here. That includes a known field number arriving
            // with another wire type, such as field 3 sent as tag 26. The data is kept so it can
            // be written back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Assigning through the property passes the value through the null check. ReadString
            // returns an empty string for a zero-length value.
            RoomName = input.ReadString();
            break;
          }
          case 18: {
            RoomId = input.ReadString();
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
            BossClearCount = input.ReadInt32();
            break;
          }
          case 64: {
            Status = input.ReadInt32();
            break;
          }
          case 74: {
            // Appends one RoomPlayer for each occurrence of tag 74, so players spread across the
            // input are all collected.
            players_.AddEntriesFrom(ref input, _repeated_players_codec);
            break;
          }
          case 80: {
            // Read as a plain int32 with no range check, so values other than 0 and 1 arrive
            // unchanged.
            IsWin = input.ReadInt32();
            break;
          }
          case 88: {
            MaxRoomNum = input.ReadInt32();
            break;
          }
          case 96: {
            AreaTargetEnd = input.ReadInt32();
            break;
          }
          case 104: {
            TeamMode = input.ReadInt32();
            break;
          }
          case 112: {
            // The last known field. Tag 112 is (14 << 3) | 0.
            PlayingTime = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
