/*
 * Defines three protobuf messages, CSGameRes, CSUpdateMLvlReq and CSUpdateMLvlRes, each with typed
 * properties over private backing fields and its own binary encoding. WriteTo and
 * MergeFrom(CodedInputStream) pass control to the library, which calls back into the explicit
 * IBufferMessage methods InternalWriteTo and InternalMergeFrom. CalculateSize has to predict
 * exactly the bytes InternalWriteTo emits, because the library uses that size as the length prefix
 * when the message is nested. A field at its default value (0, false, null or an empty list) is
 * not written, adds no size and is ignored by MergeFrom, so a default and an absent field look the
 * same. Tags a parser does not handle are kept in an unknown-field set and written back on output.
 * CSGameRes also carries a list of CSGameLevelRes messages and one optional CSOrcharWarRes
 * message.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pb {

#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class CSGameRes : pb::IMessage<CSGameRes>
    , pb::IBufferMessage
{
  /// <summary>
  /// One parser shared by all callers; its factory makes a fresh empty CSGameRes for each parse, as
  /// in CSGameRes.Parser.ParseFrom(bytes).
  /// </summary>
  private static readonly pb::MessageParser<CSGameRes> _parser = new pb::MessageParser<CSGameRes>(() => new CSGameRes());
  /// <summary>
  /// Keeps wire fields whose tags the parser does not handle. It stays null until such a field is
  /// read, and every method that uses it checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<CSGameRes> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Picks this message's descriptor by its position among the message types of the CsLobby file
    // descriptor, so the index must match where the schema declares this message.
    get { return global::Pb.CsLobbyReflection.Descriptor.MessageTypes[57]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSGameRes() {
    OnConstruction();
  }

  /// <summary>
  /// Partial hook with no body here; if no other part of the class supplies one, the call in the
  /// constructor does nothing.
  /// </summary>
  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSGameRes(CSGameRes other) : this() {
    // The scalar is copied by value. The list and the nested message get new instances through
    // Clone, so the copy and the original do not share those objects.
    mLevel_ = other.mLevel_;
    mLvlInfo_ = other.mLvlInfo_.Clone();
    orcharWarInfo_ = other.orcharWarInfo_ != null ? other.orcharWarInfo_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSGameRes Clone() {
    return new CSGameRes(this);
  }

  /// <summary>Field number for the "mLevel" field.</summary>
  public const int MLevelFieldNumber = 1;
  private int mLevel_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int MLevel {
    get { return mLevel_; }
    set {
      mLevel_ = value;
    }
  }

  /// <summary>Field number for the "mLvlInfo" field.</summary>
  public const int MLvlInfoFieldNumber = 2;
  /// <summary>
  /// Codec for field 2 with tag 18, which is (2 &lt;&lt; 3) | 2 for a length-delimited value. Each
  /// list element is written as its own tagged, length-prefixed message.
  /// </summary>
  private static readonly pb::FieldCodec<global::Pb.CSGameLevelRes> _repeated_mLvlInfo_codec
      = pb::FieldCodec.ForMessage(18, global::Pb.CSGameLevelRes.Parser);
  /// <summary>
  /// Readonly and created with the object, so MLvlInfo never returns null. Callers change the list
  /// in place rather than assigning a new one.
  /// </summary>
  private readonly pbc::RepeatedField<global::Pb.CSGameLevelRes> mLvlInfo_ = new pbc::RepeatedField<global::Pb.CSGameLevelRes>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Pb.CSGameLevelRes> MLvlInfo {
    get { return mLvlInfo_; }
  }

  /// <summary>Field number for the "orcharWarInfo" field.</summary>
  public const int OrcharWarInfoFieldNumber = 3;
  /// <summary>
  /// Null means the field is absent. Both MergeFrom overloads create an instance on demand before
  /// merging into it.
  /// </summary>
  private global::Pb.CSOrcharWarRes orcharWarInfo_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Pb.CSOrcharWarRes OrcharWarInfo {
    get { return orcharWarInfo_; }
    set {
      orcharWarInfo_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as CSGameRes);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(CSGameRes other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (MLevel != other.MLevel) return false;
    // RepeatedField equality compares the two lists element by element, in order.
    if(!mLvlInfo_.Equals(other.mLvlInfo_)) return false;
    if (!object.Equals(OrcharWarInfo, other.OrcharWarInfo)) return false;
    // Unknown fields count toward equality, so two messages with the same known values but
    // different unhandled wire data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Scalars at their default are left out of the hash, matching how writes skip them.
    int hash = 1;
    if (MLevel != 0) hash ^= MLevel.GetHashCode();
    hash ^= mLvlInfo_.GetHashCode();
    if (orcharWarInfo_ != null) hash ^= OrcharWarInfo.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces JSON-style text for logs and debugging, not the binary wire form.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // The library calls back into InternalWriteTo below to produce the actual bytes.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Field 1 is a varint with tag 8, which is (1 << 3) | 0. A value of 0 is skipped, so the
    // reader sees the field as absent and gets 0.
    if (MLevel != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(MLevel);
    }
    // Writes nothing for an empty list; otherwise each element is written with its own tag 18.
    mLvlInfo_.WriteTo(ref output, _repeated_mLvlInfo_codec);
    if (orcharWarInfo_ != null) {
      // Tag 26 is (3 << 3) | 2. WriteMessage writes the nested message's length before its bytes.
      output.WriteRawTag(26);
      output.WriteMessage(OrcharWarInfo);
    }
    if (_unknownFields != null) {
      // Unknown fields are written last, after all known fields.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (MLevel != 0) {
      // One byte for tag 8 plus the varint size of the value. For example, MLevel 300 needs 2
      // varint bytes, giving 3. A negative int32 needs 10 varint bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MLevel);
    }
    // For each element the codec adds the tag byte, the length prefix and the element's own size.
    size += mLvlInfo_.CalculateSize(_repeated_mLvlInfo_codec);
    if (orcharWarInfo_ != null) {
      // One byte for tag 26, plus the nested message's size and the length prefix in front of it.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(OrcharWarInfo);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(CSGameRes other) {
    // Merging from null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // The value is overwritten only when the source is non-zero, so a merge can never reset MLevel
    // to 0.
    if (other.MLevel != 0) {
      MLevel = other.MLevel;
    }
    // Entries are appended, not replaced. Merging a message with 2 entries into one with 3 gives
    // 5.
    mLvlInfo_.Add(other.mLvlInfo_);
    // The nested message is merged field by field into the existing instance, which is created
    // first if it is null, instead of being swapped out.
    if (other.orcharWarInfo_ != null) {
      if (orcharWarInfo_ == null) {
        OrcharWarInfo = new global::Pb.CSOrcharWarRes();
      }
      OrcharWarInfo.MergeFrom(other.OrcharWarInfo);
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // The library calls back into InternalMergeFrom below and merges into the current values
    // without clearing them.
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
          // Any tag not listed below is read in full and kept, so InternalWriteTo writes it out
          // again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // If tag 8 appears more than once, the last value read wins.
          MLevel = input.ReadInt32();
          break;
        }
        case 18: {
          // Each tag-18 entry adds one element, so repeated occurrences accumulate.
          mLvlInfo_.AddEntriesFrom(ref input, _repeated_mLvlInfo_codec);
          break;
        }
        case 26: {
          // Repeated tag-26 occurrences merge into the same instance rather than replacing it.
          if (orcharWarInfo_ == null) {
            OrcharWarInfo = new global::Pb.CSOrcharWarRes();
          }
          input.ReadMessage(OrcharWarInfo);
          break;
        }
      }
    }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class CSUpdateMLvlReq : pb::IMessage<CSUpdateMLvlReq>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser that builds an empty CSUpdateMLvlReq for each parse.
  /// </summary>
  private static readonly pb::MessageParser<CSUpdateMLvlReq> _parser = new pb::MessageParser<CSUpdateMLvlReq>(() => new CSUpdateMLvlReq());
  /// <summary>
  /// Null until the parser meets a tag this class does not handle.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<CSUpdateMLvlReq> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Uses position 58 in the CsLobby file's message list, which must match the schema's order.
    get { return global::Pb.CsLobbyReflection.Descriptor.MessageTypes[58]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSUpdateMLvlReq() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSUpdateMLvlReq(CSUpdateMLvlReq other) : this() {
    // Both fields are ints and are copied by value; only the unknown-field set needs its own
    // Clone.
    mLvl_ = other.mLvl_;
    passSec_ = other.passSec_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSUpdateMLvlReq Clone() {
    return new CSUpdateMLvlReq(this);
  }

  /// <summary>Field number for the "mLvl" field.</summary>
  public const int MLvlFieldNumber = 1;
  private int mLvl_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int MLvl {
    get { return mLvl_; }
    set {
      mLvl_ = value;
    }
  }

  /// <summary>Field number for the "passSec" field.</summary>
  public const int PassSecFieldNumber = 2;
  private int passSec_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int PassSec {
    get { return passSec_; }
    set {
      passSec_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as CSUpdateMLvlReq);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(CSUpdateMLvlReq other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared one by one. The first difference returns false before the unknown fields
    // are compared.
    if (MLvl != other.MLvl) return false;
    if (PassSec != other.PassSec) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // A field at 0 adds nothing, so a message with both fields at 0 and no unknown fields hashes
    // to 1.
    if (MLvl != 0) hash ^= MLvl.GetHashCode();
    if (PassSec != 0) hash ^= PassSec.GetHashCode();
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
    // The library calls back into InternalWriteTo to produce the bytes.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (MLvl != 0) {
      // Tag 8 is (1 << 3) | 0, field 1 as a varint. A value of 0 is not written.
      output.WriteRawTag(8);
      output.WriteInt32(MLvl);
    }
    if (PassSec != 0) {
      // Tag 16 is (2 << 3) | 0, field 2 as a varint.
      output.WriteRawTag(16);
      output.WriteInt32(PassSec);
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
      // For example, MLvl 5 costs 1 tag byte plus 1 varint byte, so 2.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MLvl);
    }
    if (PassSec != 0) {
      // PassSec 90 fits in one varint byte, giving 2. A value of 200 needs two, giving 3.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(PassSec);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(CSUpdateMLvlReq other) {
    if (other == null) {
      return;
    }
    // Only non-zero source values overwrite, so merging a message with PassSec 0 keeps the current
    // PassSec.
    if (other.MLvl != 0) {
      MLvl = other.MLvl;
    }
    if (other.PassSec != 0) {
      PassSec = other.PassSec;
    }
    // Unknown fields from both messages are combined rather than replaced.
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
    // The loop runs until ReadTag returns 0 at the end of the input.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unhandled tags are kept so they survive a read-then-write round trip.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          MLvl = input.ReadInt32();
          break;
        }
        // A repeated tag 16 overwrites the earlier value.
        case 16: {
          PassSec = input.ReadInt32();
          break;
        }
      }
    }
  }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class CSUpdateMLvlRes : pb::IMessage<CSUpdateMLvlRes>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser that builds an empty CSUpdateMLvlRes for each parse.
  /// </summary>
  private static readonly pb::MessageParser<CSUpdateMLvlRes> _parser = new pb::MessageParser<CSUpdateMLvlRes>(() => new CSUpdateMLvlRes());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<CSUpdateMLvlRes> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Uses position 59 in the CsLobby file's message list.
    get { return global::Pb.CsLobbyReflection.Descriptor.MessageTypes[59]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSUpdateMLvlRes() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSUpdateMLvlRes(CSUpdateMLvlRes other) : this() {
    mLvl_ = other.mLvl_;
    passSec_ = other.passSec_;
    // The bool is copied by value like the two ints.
    reward_ = other.reward_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CSUpdateMLvlRes Clone() {
    return new CSUpdateMLvlRes(this);
  }

  /// <summary>Field number for the "mLvl" field.</summary>
  public const int MLvlFieldNumber = 1;
  private int mLvl_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int MLvl {
    get { return mLvl_; }
    set {
      mLvl_ = value;
    }
  }

  /// <summary>Field number for the "passSec" field.</summary>
  public const int PassSecFieldNumber = 2;
  private int passSec_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int PassSec {
    get { return passSec_; }
    set {
      passSec_ = value;
    }
  }

  /// <summary>Field number for the "reward" field.</summary>
  public const int RewardFieldNumber = 3;
  /// <summary>
  /// Defaults to false, and false is treated as absent on the wire.
  /// </summary>
  private bool reward_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Reward {
    get { return reward_; }
    set {
      reward_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as CSUpdateMLvlRes);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(CSUpdateMLvlRes other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // All three known fields must match before the unknown fields are compared.
    if (MLvl != other.MLvl) return false;
    if (PassSec != other.PassSec) return false;
    if (Reward != other.Reward) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (MLvl != 0) hash ^= MLvl.GetHashCode();
    if (PassSec != 0) hash ^= PassSec.GetHashCode();
    // Reward adds to the hash only when it is true.
    if (Reward != false) hash ^= Reward.GetHashCode();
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
    // Fields are written in field-number order: 1, 2, then 3.
    if (MLvl != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(MLvl);
    }
    if (PassSec != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(PassSec);
    }
    if (Reward != false) {
      // Tag 24 is (3 << 3) | 0. WriteBool writes true as the single byte 1.
      output.WriteRawTag(24);
      output.WriteBool(Reward);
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
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MLvl);
    }
    if (PassSec != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(PassSec);
    }
    if (Reward != false) {
      // One tag byte plus one value byte, because true is encoded as a one-byte varint.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      // The unknown-field size is added so the total matches what InternalWriteTo writes.
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(CSUpdateMLvlRes other) {
    // Merging from null leaves this message unchanged.
    if (other == null) {
      return;
    }
    if (other.MLvl != 0) {
      MLvl = other.MLvl;
    }
    if (other.PassSec != 0) {
      PassSec = other.PassSec;
    }
    // A merge can set Reward to true but can never set it back to false.
    if (other.Reward != false) {
      Reward = other.Reward;
    }
    // Unknown fields from both messages are combined.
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
    // Reading stops when ReadTag returns 0 at the end of the input.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          MLvl = input.ReadInt32();
          break;
        }
        case 16: {
          PassSec = input.ReadInt32();
          break;
        }
        case 24: {
          // ReadBool treats any non-zero varint as true.
          Reward = input.ReadBool();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
