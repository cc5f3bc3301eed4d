/*
 * Defines two protobuf message types in Battle.Grpc: UserTaskInfo, which holds one user's task
 * record as scalar fields, three integer-keyed maps and several long time values, and
 * SSGetUserTaskListReqDB, which carries a list of user ids and a task type. Each type serializes
 * through InternalWriteTo and CalculateSize, which skip scalar fields that hold their default
 * value. Each parses through InternalMergeFrom, which switches on the wire tag and keeps any
 * unrecognized field in _unknownFields so it is written back out again. The public WriteTo and
 * MergeFrom(CodedInputStream) only hand off to these buffer-based methods, while Clone, Equals and
 * GetHashCode walk the same set of fields.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Battle.Grpc {
  /// <summary>
  /// 任务数据结构
  /// </summary>
  public sealed partial class UserTaskInfo : pb::IMessage<UserTaskInfo>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser for every caller; its factory creates an empty UserTaskInfo, which the parsing
    /// path then fills through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<global::Battle.Grpc.UserTaskInfo> _parser = new pb::MessageParser<global::Battle.Grpc.UserTaskInfo>(() => new global::Battle.Grpc.UserTaskInfo());
    /// <summary>
    /// Collects fields whose tags InternalMergeFrom does not handle. InternalWriteTo writes them
    /// back and CalculateSize counts them, so data from a newer schema survives a parse and
    /// reserialize cycle.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<global::Battle.Grpc.UserTaskInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is picked by position in SsGameReflection's message type list, so this
      // index has to stay in step with that list's order.
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.MessageTypes[86]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UserTaskInfo() {
    }

    /// <summary>
    /// Copies scalars and the immutable string directly. It clones the three maps, so later edits
    /// to the maps of either instance do not show up in the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UserTaskInfo(UserTaskInfo other) : this() {
      id_ = other.id_;
      uid_ = other.uid_;
      taskType_ = other.taskType_;
      curStage_ = other.curStage_;
      finishedInfo_ = other.finishedInfo_.Clone();
      taskList_ = other.taskList_.Clone();
      stageReward_ = other.stageReward_.Clone();
      curTime_ = other.curTime_;
      nextTime_ = other.nextTime_;
      updateTime_ = other.updateTime_;
      redDotState_ = other.redDotState_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UserTaskInfo Clone() {
      return new UserTaskInfo(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Starts as an empty string rather than null, so the Id.Length checks in hashing, writing,
    /// sizing and merging can run without a null test.
    /// </summary>
    private string id_ = "";

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Id {
      get { return id_; }
      set {
        // CheckNotNull throws on null, which keeps the non-null invariant those Length checks
        // depend on. Clear the id with an empty string, never null.
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "uid" field.</summary>
    public const int UidFieldNumber = 2;
    private long uid_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long Uid {
      get { return uid_; }
      set {
        uid_ = value;
      }
    }

    /// <summary>Field number for the "taskType" field.</summary>
    public const int TaskTypeFieldNumber = 3;
    private int taskType_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int TaskType {
      get { return taskType_; }
      set {
        taskType_ = value;
      }
    }

    /// <summary>Field number for the "curStage" field.</summary>
    public const int CurStageFieldNumber = 4;
    private int curStage_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CurStage {
      get { return curStage_; }
      set {
        curStage_ = value;
      }
    }

    /// <summary>Field number for the "finishedInfo" field.</summary>
    public const int FinishedInfoFieldNumber = 5;

    /// <summary>
    /// There is no setter, because the map instance is readonly and is never replaced. Callers add,
    /// remove or clear entries on the returned map itself.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::MapField<int, int> FinishedInfo {
      get { return finishedInfo_; }
    }

    /// <summary>Field number for the "taskList" field.</summary>
    public const int TaskListFieldNumber = 6;

    /// <summary>
    /// Values are full TaskStateInfo messages. When parsing, each one is read with
    /// TaskStateInfo.Parser through _map_taskList_codec.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::MapField<int, global::Battle.Grpc.TaskStateInfo> TaskList {
      get { return taskList_; }
    }

    /// <summary>Field number for the "stageReward" field.</summary>
    public const int StageRewardFieldNumber = 7;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::MapField<int, global::Battle.Grpc.TaskStageReward> StageReward {
      get { return stageReward_; }
    }

    /// <summary>Field number for the "curTime" field.</summary>
    public const int CurTimeFieldNumber = 8;
    private long curTime_;

    /// <summary>
    ///当期结束时间
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long CurTime {
      get { return curTime_; }
      set {
        curTime_ = value;
      }
    }

    /// <summary>Field number for the "nextTime" field.</summary>
    public const int NextTimeFieldNumber = 9;
    private long nextTime_;

    /// <summary>
    ///可领取奖励时间
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long NextTime {
      get { return nextTime_; }
      set {
        nextTime_ = value;
      }
    }

    /// <summary>Field number for the "updateTime" field.</summary>
    public const int UpdateTimeFieldNumber = 10;
    private long updateTime_;

    /// <summary>
    ///最近更新时间
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long UpdateTime {
      get { return updateTime_; }
      set {
        updateTime_ = value;
      }
    }

    /// <summary>Field number for the "redDotState" field.</summary>
    public const int RedDotStateFieldNumber = 11;
    private int redDotState_;

    /// <summary>
    ///红点状态
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int RedDotState {
      get { return redDotState_; }
      set {
        redDotState_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as cast yields null for any other type or for null, and the typed overload then
      // returns false.
      return Equals(other as UserTaskInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(UserTaskInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Uid != other.Uid) return false;
      if (TaskType != other.TaskType) return false;
      if (CurStage != other.CurStage) return false;
      // MapField.Equals compares keys and values, not references, so two separately built maps
      // with the same entries count as equal.
      if (!FinishedInfo.Equals(other.FinishedInfo)) return false;
      if (!TaskList.Equals(other.TaskList)) return false;
      if (!StageReward.Equals(other.StageReward)) return false;
      if (CurTime != other.CurTime) return false;
      if (NextTime != other.NextTime) return false;
      if (UpdateTime != other.UpdateTime) return false;
      if (RedDotState != other.RedDotState) return false;
      // The static object.Equals returns true when both unknown-field sets are null, and false
      // when only one is null.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each scalar only when it is non-default, matching the rule that
      // defaults are never written. A field set to 0 therefore hashes the same as an unset one.
      // Example: only Uid = 5 gives 1 ^ 5 = 4.
      int hash = 1;
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      if (Uid != 0L) hash ^= Uid.GetHashCode();
      if (TaskType != 0) hash ^= TaskType.GetHashCode();
      if (CurStage != 0) hash ^= CurStage.GetHashCode();
      // The maps always contribute, even when empty, because their hash comes from their contents.
      hash ^= FinishedInfo.GetHashCode();
      hash ^= TaskList.GetHashCode();
      hash ^= StageReward.GetHashCode();
      if (CurTime != 0L) hash ^= CurTime.GetHashCode();
      if (NextTime != 0L) hash ^= NextTime.GetHashCode();
      if (UpdateTime != 0L) hash ^= UpdateTime.GetHashCode();
      if (RedDotState != 0) hash ^= RedDotState.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces JSON text meant for logging and debugging, not for wire transfer.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes into InternalWriteTo below, which does the actual encoding.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Id);
      }
      if (Uid != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(Uid);
      }
      if (TaskType != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(TaskType);
      }
      if (CurStage != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(CurStage);
      }
      // Each map entry goes out as its own length-delimited record carrying the codec's outer tag
      // (42, 50 or 58). An empty map writes nothing.
      finishedInfo_.WriteTo(ref output, _map_finishedInfo_codec);
      taskList_.WriteTo(ref output, _map_taskList_codec);
      stageReward_.WriteTo(ref output, _map_stageReward_codec);
      if (CurTime != 0L) {
        output.WriteRawTag(64);
        output.WriteInt64(CurTime);
      }
      if (NextTime != 0L) {
        output.WriteRawTag(72);
        output.WriteInt64(NextTime);
      }
      if (UpdateTime != 0L) {
        output.WriteRawTag(80);
        output.WriteInt64(UpdateTime);
      }
      if (RedDotState != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(RedDotState);
      }
      // Unknown fields are appended after every known field, in the form they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must give exactly the byte count InternalWriteTo produces, so any change to one needs the
      // same change in the other. Every tag here is below 128 and takes one byte, hence the 1 + in
      // each branch. Example: CurStage = 3 costs 1 + 1 = 2 bytes.
      int size = 0;
      if (Id.Length != 0) {
        // The string size includes its length prefix. Id "ab" is 1 prefix byte + 2 UTF-8 bytes =
        // 3, plus the tag byte = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (Uid != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Uid);
      }
      if (TaskType != 0) {
        // A negative int32 is sign-extended to a 10-byte varint, so a negative TaskType costs 11
        // bytes here.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskType);
      }
      if (CurStage != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurStage);
      }
      size += finishedInfo_.CalculateSize(_map_finishedInfo_codec);
      size += taskList_.CalculateSize(_map_taskList_codec);
      size += stageReward_.CalculateSize(_map_stageReward_codec);
      if (CurTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(CurTime);
      }
      if (NextTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(NextTime);
      }
      if (UpdateTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(UpdateTime);
      }
      if (RedDotState != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedDotState);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(UserTaskInfo other) {
      // Merging null is a no-op. Otherwise only non-default scalars from other overwrite ours, so
      // a merge can never reset a field back to 0 or "".
      if (other == null) {
        return;
      }
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      if (other.Uid != 0L) {
        Uid = other.Uid;
      }
      if (other.TaskType != 0) {
        TaskType = other.TaskType;
      }
      if (other.CurStage != 0) {
        CurStage = other.CurStage;
      }
      // Entries from other are added to our maps. A key both maps hold ends up with other's value.
      finishedInfo_.MergeFrom(other.finishedInfo_);
      taskList_.MergeFrom(other.taskList_);
      stageReward_.MergeFrom(other.stageReward_);
      if (other.CurTime != 0L) {
        CurTime = other.CurTime;
      }
      if (other.NextTime != 0L) {
        NextTime = other.NextTime;
      }
      if (other.UpdateTime != 0L) {
        UpdateTime = other.UpdateTime;
      }
      if (other.RedDotState != 0) {
        RedDotState = other.RedDotState;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage routes into InternalMergeFrom, so parsing merges into the current contents
      // instead of clearing them first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. If a scalar appears more than
      // once, the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognized tags are kept, not dropped. This includes a known field number arriving
            // with an unexpected wire type, which matches no case label.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Id = input.ReadString();
            break;
          }
          case 16: {
            Uid = input.ReadInt64();
            break;
          }
          case 24: {
            TaskType = input.ReadInt32();
            break;
          }
          case 32: {
            CurStage = input.ReadInt32();
            break;
          }
          case 42: {
            // Each tag-42 record holds one map entry, so the map grows one record at a time. A
            // repeated key keeps the later value.
            finishedInfo_.AddEntriesFrom(ref input, _map_finishedInfo_codec);
            break;
          }
          case 50: {
            taskList_.AddEntriesFrom(ref input, _map_taskList_codec);
            break;
          }
          case 58: {
            stageReward_.AddEntriesFrom(ref input, _map_stageReward_codec);
            break;
          }
          case 64: {
            CurTime = input.ReadInt64();
            break;
          }
          case 72: {
            NextTime = input.ReadInt64();
            break;
          }
          case 80: {
            UpdateTime = input.ReadInt64();
            break;
          }
          case 88: {
            RedDotState = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// In each entry, the key is field 1 as a varint (tag 8), and the value is field 2: tag 16 for
    /// an int, or 18 for a length-delimited message. The last argument is the outer tag, field 5
    /// length-delimited: 5 &lt;&lt; 3 | 2 = 42. Likewise 50 is field 6 and 58 is field 7.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_finishedInfo_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 42);
    private static readonly pbc::MapField<int, global::Battle.Grpc.TaskStateInfo>.Codec _map_taskList_codec
        = new pbc::MapField<int, global::Battle.Grpc.TaskStateInfo>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForMessage(18, global::Battle.Grpc.TaskStateInfo.Parser), 50);
    private static readonly pbc::MapField<int, global::Battle.Grpc.TaskStageReward>.Codec _map_stageReward_codec
        = new pbc::MapField<int, global::Battle.Grpc.TaskStageReward>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForMessage(18, global::Battle.Grpc.TaskStageReward.Parser), 58);

    /// <summary>
    /// Map instances are created once per message and are never null, so writing, sizing and
    /// merging call them without checks.
    /// </summary>
    private readonly pbc::MapField<int, int> finishedInfo_ = new pbc::MapField<int, int>();
    private readonly pbc::MapField<int, global::Battle.Grpc.TaskStateInfo> taskList_ = new pbc::MapField<int, global::Battle.Grpc.TaskStateInfo>();
    private readonly pbc::MapField<int, global::Battle.Grpc.TaskStageReward> stageReward_ = new pbc::MapField<int, global::Battle.Grpc.TaskStageReward>();

  }

  /// <summary> 请求
  /// </summary>
  public sealed partial class SSGetUserTaskListReqDB : pb::IMessage<SSGetUserTaskListReqDB>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Plays the same role as in UserTaskInfo: it keeps fields with unhandled tags so they are
    /// written back on reserialization.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<global::Battle.Grpc.SSGetUserTaskListReqDB> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position in the same SsGameReflection list, so it shares the ordering
      // dependency noted for UserTaskInfo.
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.MessageTypes[87]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SSGetUserTaskListReqDB() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SSGetUserTaskListReqDB(SSGetUserTaskListReqDB other) : this() {
      // The id list is cloned. Its elements are longs, so the copy and the original are fully
      // independent.
      uidlist_ = other.uidlist_.Clone();
      taskType_ = other.taskType_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SSGetUserTaskListReqDB Clone() {
      return new SSGetUserTaskListReqDB(this);
    }

    /// <summary>Field number for the "uidlist" field.</summary>
    public const int UidlistFieldNumber = 1;

    /// <summary>
    /// There is no setter. Fill or clear the ids through the returned list, whose instance is
    /// readonly.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<long> Uidlist {
      get { return uidlist_; }
    }

    /// <summary>Field number for the "taskType" field.</summary>
    public const int TaskTypeFieldNumber = 2;
    private int taskType_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int TaskType {
      get { return taskType_; }
      set {
        taskType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SSGetUserTaskListReqDB);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SSGetUserTaskListReqDB other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField.Equals compares element by element in order, so the same ids in a different
      // order are not equal.
      if(!uidlist_.Equals(other.uidlist_)) return false;
      if (TaskType != other.TaskType) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The list hash always mixes in, even when the list is empty.
      hash ^= uidlist_.GetHashCode();
      if (TaskType != 0) hash ^= TaskType.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // The codec's tag 10 means field 1 length-delimited, so all ids go out packed in one record.
      // Example: ids {1, 300} are 1 + 2 varint bytes, plus the tag and length bytes, for 5 bytes
      // in total. An empty list writes nothing.
      uidlist_.WriteTo(ref output, _repeated_uidlist_codec);
      if (TaskType != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(TaskType);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Uses the same packed codec as InternalWriteTo, so the two stay in agreement.
      size += uidlist_.CalculateSize(_repeated_uidlist_codec);
      if (TaskType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskType);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SSGetUserTaskListReqDB other) {
      if (other == null) {
        return;
      }
      // Appends other's ids after ours without removing duplicates, so merging a request into
      // itself doubles the list.
      uidlist_.Add(other.uidlist_);
      if (other.TaskType != 0) {
        TaskType = other.TaskType;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Tag 10 is the packed form and tag 8 is one unpacked varint per id. Accepting both lets
          // senders that use either encoding be read into the same list.
          case 10:
          case 8: {
            uidlist_.AddEntriesFrom(ref input, _repeated_uidlist_codec);
            break;
          }
          case 16: {
            TaskType = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Shared parser; its factory makes the empty request that InternalMergeFrom fills.
    /// </summary>
    private static readonly pb::MessageParser<global::Battle.Grpc.SSGetUserTaskListReqDB> _parser = new pb::MessageParser<global::Battle.Grpc.SSGetUserTaskListReqDB>(() => new global::Battle.Grpc.SSGetUserTaskListReqDB());
    private readonly pbc::RepeatedField<long> uidlist_ = new pbc::RepeatedField<long>();
    /// <summary>
    /// Built with tag 10, which makes writing use the packed layout, while reading still accepts
    /// either form.
    /// </summary>
    private static readonly pb::FieldCodec<long> _repeated_uidlist_codec
        = pb::FieldCodec.ForInt64(10);

  }
}
#endregion
