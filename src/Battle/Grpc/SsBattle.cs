/*
 * Defines three Protocol Buffers request messages for the battle service: one carries a player, a
 * room and an energy cost; one carries a room with two integer codes for removing it; and one
 * carries a room, a player and an item-id-to-count map with reason, operation type and a client
 * flag. Each class writes itself through WriteTo, which hands off to InternalWriteTo, and reads
 * itself through MergeFrom on a stream, which hands off to InternalMergeFrom. Both paths use the
 * same tag numbers, and those tags have to stay in step with the schema. Fields left at their
 * defaults (zero, empty string, false) are never written, and MergeFrom never copies them over.
 * Any field the code does not recognise is kept in an unknown-field set, so it survives being
 * parsed and then written out again.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Battle.Grpc {

#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class SSBattleStartCostEnergyReq : pb::IMessage<SSBattleStartCostEnergyReq>, pb::IBufferMessage {
  /// <summary>
  /// One shared parser for this message; its factory lambda makes a new empty instance for each
  /// parse, and MergeFrom then fills that instance.
  /// </summary>
  private static readonly pb::MessageParser<SSBattleStartCostEnergyReq> _parser = new pb::MessageParser<SSBattleStartCostEnergyReq>(() => new SSBattleStartCostEnergyReq());
  /// <summary>
  /// Keeps fields whose tags the parser does not recognise, so they are written back out unchanged;
  /// it stays null until such a field turns up.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<SSBattleStartCostEnergyReq> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 21 is this message's position in the file descriptor's message list; if messages in
    // the schema are reordered, this index must be regenerated too.
    get { return global::Battle.Grpc.SsBattleReflection.Descriptor.MessageTypes[21]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SSBattleStartCostEnergyReq() {
    // Partial hook that another part of this partial class can define. It also runs for copies,
    // because the copy constructor chains to this one.
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SSBattleStartCostEnergyReq(SSBattleStartCostEnergyReq other) : this() {
    // Copies every field; strings are immutable, so sharing the reference between the two messages
    // is harmless.
    uid_ = other.uid_;
    roomId_ = other.roomId_;
    costEnergy_ = other.costEnergy_;
    // The unknown fields are cloned rather than shared, so a later merge into one copy leaves the
    // other alone.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SSBattleStartCostEnergyReq Clone() {
    return new SSBattleStartCostEnergyReq(this);
  }

  /// <summary>Field number for the "uid" field.</summary>
  public const int UidFieldNumber = 1;
  private long uid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long Uid {
    get { return uid_; }
    set {
      uid_ = value;
    }
  }

  /// <summary>Field number for the "roomId" field.</summary>
  public const int RoomIdFieldNumber = 2;
  private string roomId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string RoomId {
    get { return roomId_; }
    set {
      // A null string throws ArgumentNullException here, so RoomId is never null and the Length
      // checks elsewhere cannot fail; use an empty string to mean no room.
      roomId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "costEnergy" field.</summary>
  public const int CostEnergyFieldNumber = 3;
  private int costEnergy_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CostEnergy {
    get { return costEnergy_; }
    set {
      costEnergy_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // The as cast gives null for any other type, and the typed overload then returns false.
    return Equals(other as SSBattleStartCostEnergyReq);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(SSBattleStartCostEnergyReq other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Uid != other.Uid) return false;
    // String != compares contents ordinally, not references, so two separately parsed but
    // identical room ids count as equal.
    if (RoomId != other.RoomId) return false;
    if (CostEnergy != other.CostEnergy) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only the fields that are not at their default. A message with every
    // field at its default therefore hashes to 1, which matches Equals treating absent fields and
    // default fields the same.
    int hash = 1;
    if (Uid != 0L) hash ^= Uid.GetHashCode();
    if (RoomId.Length != 0) hash ^= RoomId.GetHashCode();
    if (CostEnergy != 0) hash ^= CostEnergy.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Goes through the buffer-based writer, which ends up calling InternalWriteTo below.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (Uid != 0L) {
      // Tag 8 is field 1 shifted left three bits with wire type 0 (varint): 1<<3|0. A negative Uid
      // still costs ten bytes as a varint.
      output.WriteRawTag(8);
      output.WriteInt64(Uid);
    }
    if (RoomId.Length != 0) {
      // Tag 18 is field 2 with wire type 2 (length-delimited): 2<<3|2. The string is written as
      // its UTF-8 length followed by the bytes.
      output.WriteRawTag(18);
      output.WriteString(RoomId);
    }
    if (CostEnergy != 0) {
      // Tag 24 is field 3 as a varint: 3<<3|0. For example, CostEnergy 5 is written as the two
      // bytes 24 and 5.
      output.WriteRawTag(24);
      output.WriteInt32(CostEnergy);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Uid != 0L) {
      // The leading 1 is the one-byte tag; field numbers up to 15 fit in a single byte. Worked
      // example: Uid 300 takes a two-byte varint, so this adds 3.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Uid);
    }
    if (RoomId.Length != 0) {
      // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so RoomId "r1" adds 1 + 1
      // + 2 = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(RoomId);
    }
    if (CostEnergy != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CostEnergy);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(SSBattleStartCostEnergyReq other) {
    if (other == null) {
      return;
    }
    // Only fields that are not at their default overwrite this message, so a merge can never reset
    // a value back to zero or an empty string.
    if (other.Uid != 0L) {
      Uid = other.Uid;
    }
    if (other.RoomId.Length != 0) {
      RoomId = other.RoomId;
    }
    if (other.CostEnergy != 0) {
      CostEnergy = other.CostEnergy;
    }
    // Unknown fields from both messages are combined instead of replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. If a field appears more than
    // once, the last value read wins.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not listed below lands here, including a known field number sent with a
          // different wire type, and is kept instead of dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // Matches tag 8 written by InternalWriteTo; the read and write tags must change
          // together.
          Uid = input.ReadInt64();
          break;
        }
        case 18: {
          RoomId = input.ReadString();
          break;
        }
        case 24: {
          CostEnergy = input.ReadInt32();
          break;
        }
      }
    }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class SSBattleRemoveRoomReq : pb::IMessage<SSBattleRemoveRoomReq>, pb::IBufferMessage {
  private static readonly pb::MessageParser<SSBattleRemoveRoomReq> _parser = new pb::MessageParser<SSBattleRemoveRoomReq>(() => new SSBattleRemoveRoomReq());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<SSBattleRemoveRoomReq> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position 22 in the descriptor's message list, one after the cost-energy request.
    get { return global::Battle.Grpc.SsBattleReflection.Descriptor.MessageTypes[22]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SSBattleRemoveRoomReq() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SSBattleRemoveRoomReq(SSBattleRemoveRoomReq other) : this() {
    // Copies both integer codes and the room id. The copy has no mutable collection to clone apart
    // from the unknown fields.
    roomId_ = other.roomId_;
    opCode_ = other.opCode_;
    delCode_ = other.delCode_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SSBattleRemoveRoomReq Clone() {
    return new SSBattleRemoveRoomReq(this);
  }

  /// <summary>Field number for the "roomId" field.</summary>
  public const int RoomIdFieldNumber = 1;
  private string roomId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string RoomId {
    get { return roomId_; }
    set {
      // Rejects null for the same reason as the other RoomId setter: the size, hash and write code
      // all read RoomId.Length without a null check.
      roomId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "opCode" field.</summary>
  public const int OpCodeFieldNumber = 2;
  private int opCode_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int OpCode {
    get { return opCode_; }
    set {
      opCode_ = value;
    }
  }

  /// <summary>Field number for the "delCode" field.</summary>
  public const int DelCodeFieldNumber = 3;
  private int delCode_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int DelCode {
    get { return delCode_; }
    set {
      delCode_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as SSBattleRemoveRoomReq);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(SSBattleRemoveRoomReq other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (RoomId != other.RoomId) return false;
    if (OpCode != other.OpCode) return false;
    if (DelCode != other.DelCode) return false;
    // Unknown fields count toward equality, so two messages with the same known values but
    // different unrecognised data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Fields at their default add nothing to the hash, which keeps it consistent with the equality
    // check below.
    if (RoomId.Length != 0) hash ^= RoomId.GetHashCode();
    if (OpCode != 0) hash ^= OpCode.GetHashCode();
    if (DelCode != 0) hash ^= DelCode.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (RoomId.Length != 0) {
      // Here the room id is field 1, so its tag is 10 (1<<3|2), not the 18 it has in the
      // cost-energy request.
      output.WriteRawTag(10);
      output.WriteString(RoomId);
    }
    if (OpCode != 0) {
      // Tag 16 is field 2 as a varint (2<<3|0). An OpCode of 0 is never sent, so a receiver cannot
      // tell 0 apart from an omitted code.
      output.WriteRawTag(16);
      output.WriteInt32(OpCode);
    }
    if (DelCode != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(DelCode);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (RoomId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(RoomId);
    }
    if (OpCode != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(OpCode);
    }
    if (DelCode != 0) {
      // A negative DelCode is sign-extended to ten varint bytes, so it adds 11 here.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(DelCode);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(SSBattleRemoveRoomReq other) {
    if (other == null) {
      return;
    }
    if (other.RoomId.Length != 0) {
      RoomId = other.RoomId;
    }
    // An OpCode of 0 in the other message leaves this message's OpCode unchanged.
    if (other.OpCode != 0) {
      OpCode = other.OpCode;
    }
    if (other.DelCode != 0) {
      DelCode = other.DelCode;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Tag 10 matches the length-delimited room id written by InternalWriteTo.
          RoomId = input.ReadString();
          break;
        }
        case 16: {
          OpCode = input.ReadInt32();
          break;
        }
        case 24: {
          // Tag 24 is field 3 as a varint and holds DelCode in this message.
          DelCode = input.ReadInt32();
          break;
        }
      }
    }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class SSBattleUpdateItemReq : pb::IMessage<SSBattleUpdateItemReq>, pb::IBufferMessage {
  private static readonly pb::MessageParser<SSBattleUpdateItemReq> _parser = new pb::MessageParser<SSBattleUpdateItemReq>(() => new SSBattleUpdateItemReq());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<SSBattleUpdateItemReq> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position 23 in the descriptor's message list.
    get { return global::Battle.Grpc.SsBattleReflection.Descriptor.MessageTypes[23]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SSBattleUpdateItemReq() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SSBattleUpdateItemReq(SSBattleUpdateItemReq other) : this() {
    roomId_ = other.roomId_;
    uid_ = other.uid_;
    // The map is cloned so that adding or removing items in the copy does not change the source
    // message.
    items_ = other.items_.Clone();
    reason_ = other.reason_;
    opType_ = other.opType_;
    isToClient_ = other.isToClient_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SSBattleUpdateItemReq Clone() {
    return new SSBattleUpdateItemReq(this);
  }

  /// <summary>Field number for the "roomId" field.</summary>
  public const int RoomIdFieldNumber = 1;
  private string roomId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string RoomId {
    get { return roomId_; }
    set {
      roomId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "uid" field.</summary>
  public const int UidFieldNumber = 2;
  private long uid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long Uid {
    get { return uid_; }
    set {
      uid_ = value;
    }
  }

  /// <summary>Field number for the "items" field.</summary>
  public const int ItemsFieldNumber = 3;
  /// <summary>
  /// Describes one map entry on the wire: the key is entry field 1 (tag 8), the value is entry
  /// field 2 (tag 16), and each entry is written as a length-delimited field 3 of the outer message
  /// (tag 26, 3&lt;&lt;3|2). The zeros are the default key and value.
  /// </summary>
  private static readonly pbc::MapField<int, int>.Codec _map_items_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 26);
  /// <summary>
  /// The field is readonly and the Items property has no setter, so callers add, change or remove
  /// entries on this one instance instead of replacing it.
  /// </summary>
  private readonly pbc::MapField<int, int> items_ = new pbc::MapField<int, int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::MapField<int, int> Items {
    get { return items_; }
  }

  /// <summary>Field number for the "reason" field.</summary>
  public const int ReasonFieldNumber = 4;
  private int reason_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Reason {
    get { return reason_; }
    set {
      reason_ = value;
    }
  }

  /// <summary>Field number for the "opType" field.</summary>
  public const int OpTypeFieldNumber = 5;
  private int opType_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int OpType {
    get { return opType_; }
    set {
      opType_ = value;
    }
  }

  /// <summary>Field number for the "isToClient" field.</summary>
  public const int IsToClientFieldNumber = 6;
  private bool isToClient_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool IsToClient {
    get { return isToClient_; }
    set {
      isToClient_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as SSBattleUpdateItemReq);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(SSBattleUpdateItemReq other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (RoomId != other.RoomId) return false;
    if (Uid != other.Uid) return false;
    // MapField equality compares the entries, so two maps with the same key-value pairs are equal
    // whatever order they were inserted in.
    if (!Items.Equals(other.Items)) return false;
    if (Reason != other.Reason) return false;
    if (OpType != other.OpType) return false;
    if (IsToClient != other.IsToClient) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (RoomId.Length != 0) hash ^= RoomId.GetHashCode();
    if (Uid != 0L) hash ^= Uid.GetHashCode();
    // Mixed in with no emptiness check, because the map itself decides what an empty map hashes
    // to.
    hash ^= Items.GetHashCode();
    if (Reason != 0) hash ^= Reason.GetHashCode();
    if (OpType != 0) hash ^= OpType.GetHashCode();
    if (IsToClient != false) hash ^= IsToClient.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (RoomId.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(RoomId);
    }
    if (Uid != 0L) {
      output.WriteRawTag(16);
      output.WriteInt64(Uid);
    }
    // Writes one tag-26 entry for each key-value pair; an empty map writes nothing.
    items_.WriteTo(ref output, _map_items_codec);
    if (Reason != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Reason);
    }
    if (OpType != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(OpType);
    }
    if (IsToClient != false) {
      output.WriteRawTag(48);
      output.WriteBool(IsToClient);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (RoomId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(RoomId);
    }
    if (Uid != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Uid);
    }
    // Each entry adds its tag, its length prefix and the encoded key and value. For example, key 1
    // and value 5 add 1 + 1 + 4 = 6.
    size += items_.CalculateSize(_map_items_codec);
    if (Reason != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Reason);
    }
    if (OpType != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(OpType);
    }
    if (IsToClient != false) {
      // A true bool is one tag byte plus one value byte, so no size computation is needed.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(SSBattleUpdateItemReq other) {
    if (other == null) {
      return;
    }
    if (other.RoomId.Length != 0) {
      RoomId = other.RoomId;
    }
    if (other.Uid != 0L) {
      Uid = other.Uid;
    }
    // Entries are merged key by key: a key in the other map overwrites the count here, and keys
    // found only in this map are kept.
    foreach (var entry in other.items_) {
      items_[entry.Key] = entry.Value;
    }
    if (other.Reason != 0) {
      Reason = other.Reason;
    }
    if (other.OpType != 0) {
      OpType = other.OpType;
    }
    // A false IsToClient in the other message cannot clear a true value here.
    if (other.IsToClient != false) {
      IsToClient = other.IsToClient;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          RoomId = input.ReadString();
          break;
        }
        case 16: {
          Uid = input.ReadInt64();
          break;
        }
        case 26: {
          // Each tag-26 occurrence carries one entry. Repeated keys across entries overwrite
          // earlier ones, so the last count read wins.
          items_.AddEntriesFrom(ref input, _map_items_codec);
          break;
        }
        case 32: {
          Reason = input.ReadInt32();
          break;
        }
        case 40: {
          OpType = input.ReadInt32();
          break;
        }
        case 48: {
          // Tag 48 is field 6 as a varint (6<<3|0). Any nonzero varint reads back as true.
          IsToClient = input.ReadBool();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
