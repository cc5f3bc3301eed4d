/*
 * Holds four small message types for the Google.Protobuf runtime, each with one or two integer
 * fields plus a set of unrecognised fields, and each able to copy, compare, hash, size, write and
 * parse itself. Writing runs from WriteTo through CodedOutputStream.WriteRawMessage into the
 * explicit InternalWriteTo, and parsing runs from MergeFrom(CodedInputStream) through
 * ReadRawMessage into InternalMergeFrom, so the explicit IBufferMessage members hold the real
 * field logic. A field equal to zero is never put on the wire, so it reads back as zero.
 * CalculateSize must agree byte for byte with InternalWriteTo, since callers size buffers and
 * length prefixes from it. CSStartOrcharWarReq and CSStartOrcharWarRes use the same field numbers
 * and types, so bytes written by one parse as the other.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pb {

#region Messages

/// <summary>
/// CSUnlockMLvlRes
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class CSUnlockMLvlRes : pb::IMessage<CSUnlockMLvlRes>
    , pb::IBufferMessage
{
  /// <summary>
  /// Static parser reused by every Parse call on this type; its factory hands back an empty
  /// instance that InternalMergeFrom then fills from the input.
  /// </summary>
  private static readonly pb::MessageParser<CSUnlockMLvlRes> _parser = new pb::MessageParser<CSUnlockMLvlRes>(() => new CSUnlockMLvlRes());
  /// <summary>
  /// Keeps wire fields whose tag has no case in InternalMergeFrom; it stays null until the first
  /// such field arrives, and it is written out, compared and hashed, so those bytes survive a
  /// parse-then-write round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<CSUnlockMLvlRes> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 60 selects this type's descriptor from the file-level list in CsLobbyReflection; the
    // four types here take 60, 61, 62 and 63 in order, so the index must follow the message's
    // position in that list.
    get { return global::Pb.CsLobbyReflection.Descriptor.MessageTypes[60]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // The IMessage view returns the same static descriptor, so reflection through the interface
    // and through the class agree.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSUnlockMLvlRes() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSUnlockMLvlRes(CSUnlockMLvlRes other) : this() {
    // The value field is copied directly, while the unknown-field set is cloned so later merges
    // into the copy leave the source's set alone.
    mLvl_ = other.mLvl_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSUnlockMLvlRes Clone() {
    // Clone only calls the copy constructor, so any field added to the class has to be copied
    // there as well.
    return new CSUnlockMLvlRes(this);
  }

  /// <summary>Field number for the "MLvl" field.</summary>
  public const int MLvlFieldNumber = 1;
  /// <summary>
  /// Backing value for MLvl; any int is accepted with no range check, and 0 is the value that is
  /// left off the wire.
  /// </summary>
  private int mLvl_;
  /// <summary>
  ///档位
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int MLvl {
    get { return mLvl_; }
    set {
      mLvl_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as CSUnlockMLvlRes);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(CSUnlockMLvlRes other) {
    // A null argument, including one produced by the failed cast in Equals(object), compares
    // unequal.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    // The same instance is equal to itself without looking at fields.
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (MLvl != other.MLvl) return false;
    // The static object.Equals treats two null unknown-field sets as equal, so two messages that
    // never met an unknown field compare by MLvl alone.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // The hash starts at 1 and skips zero fields, so a message with MLvl 0 hashes like an empty
    // one, matching Equals; for MLvl 5 the result is 1 ^ 5 = 4.
    int hash = 1;
    if (MLvl != 0) hash ^= MLvl.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces JSON text for logs and debugging, not the binary wire form.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // The stream calls back into InternalWriteTo, so the field writing below is the single place
    // that encodes this message.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Tag 8 is field number 1 shifted left three bits with wire type 0 (varint); a zero MLvl is
    // skipped, so an empty message writes zero bytes.
    if (MLvl != 0) {
      output.WriteRawTag(8);
      // A negative int32 is sign-extended and written as a 10-byte varint, so -1 costs 11 bytes
      // with its tag.
      output.WriteInt32(MLvl);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (MLvl != 0) {
      // One byte for tag 8 plus the varint length; MLvl 300 needs 2 varint bytes, giving 3, and
      // MLvl -1 needs 10, giving 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MLvl);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(CSUnlockMLvlRes other) {
    // Merging from null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only a nonzero value overwrites, so merging can never reset a set MLvl back to 0.
    if (other.MLvl != 0) {
      MLvl = other.MLvl;
    }
    // Unknown fields from the other message are added to this one's set rather than replacing it.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Parsing into an instance that already has values keeps them unless the input carries the
    // same field, so this acts as a merge, not a reset.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag without a case, including field 1 sent with a different wire type such as tag
          // 10, is stored as an unknown field instead of being dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // If field 1 appears more than once, the last value read wins.
          MLvl = input.ReadInt32();
          break;
        }
      }
    }
  }

}

/// <summary>
/// CSStartOrcharWarReq 监测开始鼠洞战
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class CSStartOrcharWarReq : pb::IMessage<CSStartOrcharWarReq>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser for this type; each parse starts from a fresh instance made by the factory.
  /// </summary>
  private static readonly pb::MessageParser<CSStartOrcharWarReq> _parser = new pb::MessageParser<CSStartOrcharWarReq>(() => new CSStartOrcharWarReq());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<CSStartOrcharWarReq> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 61 in CsLobbyReflection's message list belongs to this type.
    get { return global::Pb.CsLobbyReflection.Descriptor.MessageTypes[61]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSStartOrcharWarReq() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSStartOrcharWarReq(CSStartOrcharWarReq other) : this() {
    // Both integer fields are copied by value and the unknown-field set is cloned, so the copy
    // shares no mutable state with the source.
    startTick_ = other.startTick_;
    attr_ = other.attr_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSStartOrcharWarReq Clone() {
    return new CSStartOrcharWarReq(this);
  }

  /// <summary>Field number for the "StartTick" field.</summary>
  public const int StartTickFieldNumber = 1;
  /// <summary>
  /// Backing value for StartTick; the code does no unit or range check, and 0 counts as unset on
  /// the wire.
  /// </summary>
  private long startTick_;
  /// <summary>
  /// 鼠洞战开始时间
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long StartTick {
    get { return startTick_; }
    set {
      startTick_ = value;
    }
  }

  /// <summary>Field number for the "Attr" field.</summary>
  public const int AttrFieldNumber = 2;
  /// <summary>
  /// Backing value for Attr; any int is stored as given.
  /// </summary>
  private int attr_;
  /// <summary>
  /// 鼠洞战属性
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Attr {
    get { return attr_; }
    set {
      attr_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as CSStartOrcharWarReq);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(CSStartOrcharWarReq other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared in field-number order, and the first mismatch returns false before the
    // unknown fields are checked.
    if (StartTick != other.StartTick) return false;
    if (Attr != other.Attr) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Int64.GetHashCode folds the high and low 32 bits together; since the fields are XORed,
    // StartTick 3 with Attr 3 hashes to 1 ^ 3 ^ 3 = 1, the same as an empty message, so equal
    // hashes do not imply equal messages.
    if (StartTick != 0L) hash ^= StartTick.GetHashCode();
    if (Attr != 0) hash ^= Attr.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in field-number order, each only when nonzero; tag 8 marks field 1 as a
    // varint.
    if (StartTick != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(StartTick);
    }
    if (Attr != 0) {
      // Tag 16 is field number 2 shifted left three bits with wire type 0.
      output.WriteRawTag(16);
      output.WriteInt32(Attr);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (StartTick != 0L) {
      // StartTick 1000000 lies between 2^14 and 2^21, so it takes 3 varint bytes, and 4 with its
      // tag.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(StartTick);
    }
    if (Attr != 0) {
      // Attr takes 1 tag byte plus its varint; Attr 1 adds 2 bytes, a negative Attr adds 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Attr);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(CSStartOrcharWarReq other) {
    if (other == null) {
      return;
    }
    // Each field is copied only when nonzero, so merging a message with StartTick 0 and Attr 7
    // changes Attr alone.
    if (other.StartTick != 0L) {
      StartTick = other.StartTick;
    }
    if (other.Attr != 0) {
      Attr = other.Attr;
    }
    // Unknown fields from both messages end up in this one's set.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // The loop reads tag after tag until ReadTag reports the end of input with 0.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        // Unmatched tags are kept as unknown fields, which also covers fields 1 or 2 sent with a
        // non-varint wire type.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // Fields may arrive in any order, and a repeated field overwrites the earlier value.
        case 8: {
          StartTick = input.ReadInt64();
          break;
        }
        case 16: {
          Attr = input.ReadInt32();
          break;
        }
      }
    }
  }

}

/// <summary>
/// CSStartOrcharWarRes
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class CSStartOrcharWarRes : pb::IMessage<CSStartOrcharWarRes>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser for this type; the factory supplies the empty instance each parse fills.
  /// </summary>
  private static readonly pb::MessageParser<CSStartOrcharWarRes> _parser = new pb::MessageParser<CSStartOrcharWarRes>(() => new CSStartOrcharWarRes());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<CSStartOrcharWarRes> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 62 in CsLobbyReflection's message list belongs to this type.
    get { return global::Pb.CsLobbyReflection.Descriptor.MessageTypes[62]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSStartOrcharWarRes() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSStartOrcharWarRes(CSStartOrcharWarRes other) : this() {
    // Copies the same two values as CSStartOrcharWarReq's copy constructor and clones the
    // unknown-field set.
    startTick_ = other.startTick_;
    attr_ = other.attr_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSStartOrcharWarRes Clone() {
    return new CSStartOrcharWarRes(this);
  }

  /// <summary>Field number for the "StartTick" field.</summary>
  public const int StartTickFieldNumber = 1;
  /// <summary>
  /// Backing value for StartTick, with the same zero-means-unset rule as the other types here.
  /// </summary>
  private long startTick_;
  /// <summary>
  ///鼠洞战开始时间
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long StartTick {
    get { return startTick_; }
    set {
      startTick_ = value;
    }
  }

  /// <summary>Field number for the "Attr" field.</summary>
  public const int AttrFieldNumber = 2;
  /// <summary>
  /// Backing value for Attr; the setter stores any int unchecked.
  /// </summary>
  private int attr_;
  /// <summary>
  /// 鼠洞战属性
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Attr {
    get { return attr_; }
    set {
      attr_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as CSStartOrcharWarRes);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(CSStartOrcharWarRes other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The field comparison matches CSStartOrcharWarReq's, but the two types never compare equal to
    // each other, since the cast in Equals(object) fails across types.
    if (StartTick != other.StartTick) return false;
    if (Attr != other.Attr) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Zero fields are left out of the hash, keeping it consistent with Equals for values that
    // match the default.
    if (StartTick != 0L) hash ^= StartTick.GetHashCode();
    if (Attr != 0) hash ^= Attr.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Encodes field 1 as tag 8 with an int64 varint and field 2 as tag 16 with an int32 varint,
    // exactly as the request type does.
    if (StartTick != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(StartTick);
    }
    if (Attr != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Attr);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (StartTick != 0L) {
      // For StartTick 1 and Attr 0 the total is 1 tag byte plus 1 varint byte, giving 2.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(StartTick);
    }
    if (Attr != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Attr);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(CSStartOrcharWarRes other) {
    if (other == null) {
      return;
    }
    // A nonzero value from the other message replaces this one's; a zero value is ignored.
    if (other.StartTick != 0L) {
      StartTick = other.StartTick;
    }
    if (other.Attr != 0) {
      Attr = other.Attr;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Reads until ReadTag returns 0, dispatching on the full tag value, wire type included.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unknown tags are kept so a later write reproduces them.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          StartTick = input.ReadInt64();
          break;
        }
        case 16: {
          Attr = input.ReadInt32();
          break;
        }
      }
    }
  }

}

/// <summary>
/// CSAddTotalHurtReq 鼠洞骑士
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class CSAddTotalHurtReq : pb::IMessage<CSAddTotalHurtReq>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser for this type; each parse begins with an empty instance from the factory.
  /// </summary>
  private static readonly pb::MessageParser<CSAddTotalHurtReq> _parser = new pb::MessageParser<CSAddTotalHurtReq>(() => new CSAddTotalHurtReq());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<CSAddTotalHurtReq> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 63 in CsLobbyReflection's message list belongs to this type.
    get { return global::Pb.CsLobbyReflection.Descriptor.MessageTypes[63]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSAddTotalHurtReq() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSAddTotalHurtReq(CSAddTotalHurtReq other) : this() {
    // Both int64 values are copied directly and the unknown-field set is cloned.
    startTick_ = other.startTick_;
    addHurt_ = other.addHurt_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSAddTotalHurtReq Clone() {
    return new CSAddTotalHurtReq(this);
  }

  /// <summary>Field number for the "StartTick" field.</summary>
  public const int StartTickFieldNumber = 1;
  /// <summary>
  /// Backing value for StartTick; 0 is left off the wire and reads back as 0.
  /// </summary>
  private long startTick_;
  /// <summary>
  /// 开始时间
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long StartTick {
    get { return startTick_; }
    set {
      startTick_ = value;
    }
  }

  /// <summary>Field number for the "AddHurt" field.</summary>
  public const int AddHurtFieldNumber = 2;
  /// <summary>
  /// Backing value for AddHurt, stored as int64 with no sign or range check.
  /// </summary>
  private long addHurt_;
  /// <summary>
  /// 新增伤害
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long AddHurt {
    get { return addHurt_; }
    set {
      addHurt_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as CSAddTotalHurtReq);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(CSAddTotalHurtReq other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (StartTick != other.StartTick) return false;
    // AddHurt is compared after StartTick; both must match before unknown fields are checked.
    if (AddHurt != other.AddHurt) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (StartTick != 0L) hash ^= StartTick.GetHashCode();
    // Nonzero AddHurt is folded in with XOR, so the hash does not depend on the order fields were
    // set.
    if (AddHurt != 0L) hash ^= AddHurt.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (StartTick != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(StartTick);
    }
    // Tag 16 marks field 2 as a varint; a negative AddHurt is written as a 10-byte varint.
    if (AddHurt != 0L) {
      output.WriteRawTag(16);
      output.WriteInt64(AddHurt);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (StartTick != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(StartTick);
    }
    if (AddHurt != 0L) {
      // AddHurt 150 needs 2 varint bytes, giving 3 with its tag; with StartTick 1 the message
      // totals 2 + 3 = 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(AddHurt);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(CSAddTotalHurtReq other) {
    if (other == null) {
      return;
    }
    if (other.StartTick != 0L) {
      StartTick = other.StartTick;
    }
    // Merging replaces AddHurt with the other nonzero value rather than adding the two together;
    // 40 merged with 60 leaves 60.
    if (other.AddHurt != 0L) {
      AddHurt = other.AddHurt;
    }
    // The unknown-field sets of both messages are combined into this one's.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Each pass reads one tag; 0 means the input is used up.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Tags other than 8 and 16 land in the unknown-field set.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          StartTick = input.ReadInt64();
          break;
        }
        case 16: {
          // Field 2 is read as int64 to match WriteInt64 in InternalWriteTo; if it appears twice,
          // the later value stays.
          AddHurt = input.ReadInt64();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
