/*
 * Defines two Protocol Buffers message types: ConsoleMailInfo, which holds a mail id, title,
 * channel, type, a list of 64-bit ids, content text, attached ItemInfoDB messages, send and expire
 * times and a sender name, and SSGetConsoleMailListReqDB, which holds only a list of mail ids.
 * Both follow the same cycle: a static parser builds an empty instance, InternalMergeFrom reads
 * tags from a ParseContext into fields, and InternalWriteTo writes the fields back in ascending
 * field order, skipping values left at their defaults. CalculateSize must predict the exact byte
 * count InternalWriteTo produces. Tags the parser does not recognize are kept in _unknownFields,
 * so a parse-then-write round trip preserves them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Battle.Grpc {

  #region Messages
  public sealed partial class ConsoleMailInfo : pb::IMessage<ConsoleMailInfo>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory creates a fresh instance for every parse, so no parse starts
    /// from another message's leftover state.
    /// </summary>
    private static readonly pb::MessageParser<ConsoleMailInfo> _parser = new pb::MessageParser<ConsoleMailInfo>(() => new ConsoleMailInfo());
    /// <summary>
    /// Holds fields whose tags InternalMergeFrom does not handle. It stays null until such a field
    /// is read or merged, which is why Equals, GetHashCode, InternalWriteTo and CalculateSize all
    /// allow for null here.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ConsoleMailInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 109 selects this message from the shared file descriptor's message list. It must
      // match this type's position there, or reflection and JSON output would describe a different
      // message.
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.MessageTypes[109]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ConsoleMailInfo() {
      OnConstruction();
    }

    /// <summary>
    /// Partial hook with no body in this file. If no other part of the class implements it, the
    /// language drops the call in the constructor.
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ConsoleMailInfo(ConsoleMailInfo other) : this() {
      // Strings are immutable, so sharing their references does not link the two instances. The
      // repeated fields are cloned below so that editing the copy's lists leaves the original
      // unchanged.
      mailId_ = other.mailId_;
      title_ = other.title_;
      channel_ = other.channel_;
      mailType_ = other.mailType_;
      uidlist_ = other.uidlist_.Clone();
      content_ = other.content_;
      items_ = other.items_.Clone();
      sendTime_ = other.sendTime_;
      expireTime_ = other.expireTime_;
      sendName_ = other.sendName_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ConsoleMailInfo Clone() {
      return new ConsoleMailInfo(this);
    }

    /// <summary>Field number for the "mail_id" field.</summary>
    public const int MailIdFieldNumber = 1;
    /// <summary>
    /// Field 1, int64. The default 0 is never written to the wire, so a zero id and an absent id
    /// look the same after a round trip.
    /// </summary>
    private long mailId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long MailId {
      get { return mailId_; }
      set {
        mailId_ = value;
      }
    }

    /// <summary>Field number for the "title" field.</summary>
    public const int TitleFieldNumber = 2;
    private string title_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Title {
      get { return title_; }
      set {
        // CheckNotNull throws on null, so Title is never null and an absent value is the empty
        // string. This lets the Length checks elsewhere skip null tests.
        title_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "channel" field.</summary>
    public const int ChannelFieldNumber = 3;
    private string channel_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Channel {
      get { return channel_; }
      set {
        channel_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "mail_type" field.</summary>
    public const int MailTypeFieldNumber = 4;
    private int mailType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MailType {
      get { return mailType_; }
      set {
        mailType_ = value;
      }
    }

    /// <summary>Field number for the "uidlist" field.</summary>
    public const int UidlistFieldNumber = 5;
    /// <summary>
    /// Codec tag 42 is (5 &lt;&lt; 3) | 2, field 5 in length-delimited form. The list is therefore
    /// written packed, as one length prefix followed by the varints.
    /// </summary>
    private static readonly pb::FieldCodec<long> _repeated_uidlist_codec
        = pb::FieldCodec.ForInt64(42);
    /// <summary>
    /// Read-only with no setter: callers change its contents with Add or Clear but never replace
    /// the list itself.
    /// </summary>
    private readonly pbc::RepeatedField<long> uidlist_ = new pbc::RepeatedField<long>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<long> Uidlist {
      get { return uidlist_; }
    }

    /// <summary>Field number for the "content" field.</summary>
    public const int ContentFieldNumber = 8;
    private string content_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Content {
      get { return content_; }
      set {
        content_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 9;
    /// <summary>
    /// Tag 74 is (9 &lt;&lt; 3) | 2. Each ItemInfoDB is written as its own length-delimited entry
    /// under this tag and read back through ItemInfoDB.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Battle.Grpc.ItemInfoDB> _repeated_items_codec
        = pb::FieldCodec.ForMessage(74, global::Battle.Grpc.ItemInfoDB.Parser);
    private readonly pbc::RepeatedField<global::Battle.Grpc.ItemInfoDB> items_ = new pbc::RepeatedField<global::Battle.Grpc.ItemInfoDB>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Battle.Grpc.ItemInfoDB> Items {
      get { return items_; }
    }

    /// <summary>Field number for the "send_time" field.</summary>
    public const int SendTimeFieldNumber = 11;
    private long sendTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long SendTime {
      get { return sendTime_; }
      set {
        sendTime_ = value;
      }
    }

    /// <summary>Field number for the "expire_time" field.</summary>
    public const int ExpireTimeFieldNumber = 12;
    private long expireTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long ExpireTime {
      get { return expireTime_; }
      set {
        expireTime_ = value;
      }
    }

    /// <summary>Field number for the "send_name" field.</summary>
    public const int SendNameFieldNumber = 17;
    /// <summary>
    /// Field 17 is the only field here numbered above 15, so its tag needs two bytes.
    /// InternalWriteTo and CalculateSize both account for this.
    /// </summary>
    private string sendName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string SendName {
      get { return sendName_; }
      set {
        sendName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ConsoleMailInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ConsoleMailInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared by value and repeated fields element by element. The null and self
      // reference checks above short-circuit before any field is read.
      if (MailId != other.MailId) return false;
      if (Title != other.Title) return false;
      if (Channel != other.Channel) return false;
      if (MailType != other.MailType) return false;
      if(!uidlist_.Equals(other.uidlist_)) return false;
      if (Content != other.Content) return false;
      if(!items_.Equals(other.items_)) return false;
      if (SendTime != other.SendTime) return false;
      if (ExpireTime != other.ExpireTime) return false;
      if (SendName != other.SendName) return false;
      // The static object.Equals treats two null sets as equal, so two messages with no unknown
      // fields still compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Only non-default scalars are mixed in, matching what Equals compares, so equal messages
      // get equal hashes. The lists are always included, because an empty list hashes the same way
      // every time.
      int hash = 1;
      if (MailId != 0L) hash ^= MailId.GetHashCode();
      if (Title.Length != 0) hash ^= Title.GetHashCode();
      if (Channel.Length != 0) hash ^= Channel.GetHashCode();
      if (MailType != 0) hash ^= MailType.GetHashCode();
      hash ^= uidlist_.GetHashCode();
      if (Content.Length != 0) hash ^= Content.GetHashCode();
      hash ^= items_.GetHashCode();
      if (SendTime != 0L) hash ^= SendTime.GetHashCode();
      if (ExpireTime != 0L) hash ^= ExpireTime.GetHashCode();
      if (SendName.Length != 0) hash ^= SendName.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Returns a JSON rendering of the message for logging and debugging, not for the wire
      // format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes into InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each field is skipped at its default, so a message with all defaults and no unknown fields
      // writes zero bytes. Tag 8 is (1 << 3) | 0, field 1 as a varint.
      if (MailId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(MailId);
      }
      if (Title.Length != 0) {
        // Tag 18 is (2 << 3) | 2: field 2 as a length-delimited string. Tags 26 and 66 follow the
        // same rule for fields 3 and 8.
        output.WriteRawTag(18);
        output.WriteString(Title);
      }
      if (Channel.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Channel);
      }
      if (MailType != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(MailType);
      }
      // Writes nothing for an empty list; otherwise it writes one packed entry under tag 42. Items
      // below instead write one tag-74 entry per element.
      uidlist_.WriteTo(ref output, _repeated_uidlist_codec);
      if (Content.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Content);
      }
      items_.WriteTo(ref output, _repeated_items_codec);
      if (SendTime != 0L) {
        // 88 is (11 << 3) | 0 and 96 is (12 << 3) | 0, both varints.
        output.WriteRawTag(88);
        output.WriteInt64(SendTime);
      }
      if (ExpireTime != 0L) {
        output.WriteRawTag(96);
        output.WriteInt64(ExpireTime);
      }
      if (SendName.Length != 0) {
        // Field 17's tag is (17 << 3) | 2 = 138. Since that exceeds 127, it becomes two varint
        // bytes: 138 (the low seven bits, 10, plus the continuation bit) and then 1.
        output.WriteRawTag(138, 1);
        output.WriteString(SendName);
      }
      if (_unknownFields != null) {
        // Unknown fields are written last, after all known fields.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // This must mirror InternalWriteTo exactly: each one-byte tag adds 1 and field 17 adds 2. A
      // mismatch would leave buffers sized from this value too short or too long.
      int size = 0;
      if (MailId != 0L) {
        // For example, MailId = 300 needs a two-byte varint, so this adds 1 + 2 = 3. A negative
        // int64 always takes ten varint bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(MailId);
      }
      if (Title.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Title);
      }
      if (Channel.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Channel);
      }
      if (MailType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MailType);
      }
      size += uidlist_.CalculateSize(_repeated_uidlist_codec);
      if (Content.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Content);
      }
      size += items_.CalculateSize(_repeated_items_codec);
      if (SendTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SendTime);
      }
      if (ExpireTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(ExpireTime);
      }
      if (SendName.Length != 0) {
        // Adds 2 rather than 1 for the two-byte tag of field 17.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(SendName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ConsoleMailInfo other) {
      // A null source leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to 0 or to an empty
      // string. Clearing a field needs a direct assignment.
      if (other.MailId != 0L) {
        MailId = other.MailId;
      }
      if (other.Title.Length != 0) {
        Title = other.Title;
      }
      if (other.Channel.Length != 0) {
        Channel = other.Channel;
      }
      if (other.MailType != 0) {
        MailType = other.MailType;
      }
      // Lists are appended, not replaced: merging a source list [1, 2] into [3] gives [3, 1, 2],
      // with duplicates kept.
      uidlist_.Add(other.uidlist_);
      if (other.Content.Length != 0) {
        Content = other.Content;
      }
      items_.Add(other.items_);
      if (other.SendTime != 0L) {
        SendTime = other.SendTime;
      }
      if (other.ExpireTime != 0L) {
        ExpireTime = other.ExpireTime;
      }
      if (other.SendName.Length != 0) {
        SendName = other.SendName;
      }
      // Combines both unknown-field sets; the result stays null only if both are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage routes into InternalMergeFrom. It reads into this existing instance, so
      // current values survive unless the input overwrites or appends to them.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of this message's input, which ends the loop. Fields may
      // arrive in any order, and a scalar seen twice keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unlisted tag, including a known field number with an unexpected wire type, is
            // stored as an unknown field rather than causing a failure.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            MailId = input.ReadInt64();
            break;
          }
          case 18: {
            Title = input.ReadString();
            break;
          }
          case 26: {
            Channel = input.ReadString();
            break;
          }
          case 32: {
            MailType = input.ReadInt32();
            break;
          }
          // 42 is the packed form and 40, (5 << 3) | 0, is a single unpacked varint. Accepting
          // both lets a sender use either encoding.
          case 42:
          case 40: {
            uidlist_.AddEntriesFrom(ref input, _repeated_uidlist_codec);
            break;
          }
          case 66: {
            Content = input.ReadString();
            break;
          }
          case 74: {
            // Each occurrence of tag 74 appends exactly one ItemInfoDB.
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
          case 88: {
            SendTime = input.ReadInt64();
            break;
          }
          case 96: {
            ExpireTime = input.ReadInt64();
            break;
          }
          // ReadTag returns the decoded varint, so the two bytes written as 138, 1 arrive here as
          // the single value 138.
          case 138: {
            SendName = input.ReadString();
            break;
          }
        }
      }
    }
  }

  public sealed partial class SSGetConsoleMailListReqDB : pb::IMessage<SSGetConsoleMailListReqDB>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser; each parse starts from a new, empty request.
    /// </summary>
    private static readonly pb::MessageParser<SSGetConsoleMailListReqDB> _parser = new pb::MessageParser<SSGetConsoleMailListReqDB>(() => new SSGetConsoleMailListReqDB());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SSGetConsoleMailListReqDB> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 110 picks this message from the same descriptor list that ConsoleMailInfo indexes at
      // 109.
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.MessageTypes[110]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SSGetConsoleMailListReqDB() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SSGetConsoleMailListReqDB(SSGetConsoleMailListReqDB other) : this() {
      // The list is cloned so that later edits to either request do not reach the other.
      mailIdList_ = other.mailIdList_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SSGetConsoleMailListReqDB Clone() {
      return new SSGetConsoleMailListReqDB(this);
    }

    /// <summary>Field number for the "mail_id_list" field.</summary>
    public const int MailIdListFieldNumber = 1;
    /// <summary>
    /// Tag 10 is (1 &lt;&lt; 3) | 2: field 1 written packed.
    /// </summary>
    private static readonly pb::FieldCodec<long> _repeated_mailIdList_codec
        = pb::FieldCodec.ForInt64(10);
    /// <summary>
    /// The request's only known content is this list of int64 mail ids. An empty list writes
    /// nothing, so an empty request serializes to zero bytes unless it carries unknown fields.
    /// </summary>
    private readonly pbc::RepeatedField<long> mailIdList_ = new pbc::RepeatedField<long>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<long> MailIdList {
      get { return mailIdList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SSGetConsoleMailListReqDB);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SSGetConsoleMailListReqDB other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!mailIdList_.Equals(other.mailIdList_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The list hash is always mixed in, which keeps it consistent with the element-wise
      // comparison in Equals.
      hash ^= mailIdList_.GetHashCode();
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
      mailIdList_.WriteTo(ref output, _repeated_mailIdList_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Covers the tag, the length prefix and every varint of the packed list, or adds 0 when the
      // list is empty.
      size += mailIdList_.CalculateSize(_repeated_mailIdList_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SSGetConsoleMailListReqDB other) {
      if (other == null) {
        return;
      }
      // Ids from the source are appended after existing ones; duplicates are not removed.
      mailIdList_.Add(other.mailIdList_);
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // 10 is the packed form and 8, (1 << 3) | 0, is one unpacked varint. Both append to the
          // list.
          case 10:
          case 8: {
            mailIdList_.AddEntriesFrom(ref input, _repeated_mailIdList_codec);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
