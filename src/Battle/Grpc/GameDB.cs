#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Battle.Grpc {
  /// <summary>
  /// 游戏数据库微服务接口
  /// </summary>
  public static class GameDB
  {
    /// <summary>
    /// The wire path of every call is built from this name plus the method name, as
    /// "/pb.GameDB/GetUserGameInfo", so it must match the package and service name the server
    /// registers or every call fails with Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "pb.GameDB";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Buffer-aware messages are written straight into the transport's buffer writer; other
      // messages fall back to a full byte-array copy, which costs one extra allocation per call.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length must be set before writing, because the writer sizes its buffer from
        // it; CalculateSize also caches sizes so WriteTo does not recompute them.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete must be called exactly once per serialization, after the bytes are written, or
        // the call never sends its payload.
        context.Complete();
      }
      else
      {
        // The array overload both supplies the payload and completes the context, so no separate
        // Complete call follows.
        context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// This check runs once per message type, when the generic class is first used, so the
      /// per-call deserialize path reads a cached flag instead of using reflection on every
      /// message.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // The branch must agree with the serializer: buffer-aware types parse from the read-only
      // sequence without copying, the rest need a contiguous array.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parsing throws InvalidProtocolBufferException on malformed bytes, which the gRPC runtime
        // turns into a failed call rather than a null message.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      else
      {
        // PayloadAsNewBuffer allocates a fresh array holding the whole payload on every call.
        return parser.ParseFrom(context.PayloadAsNewBuffer());
      }
    }

    /// <summary>
    /// Each marshaller pairs one message type with its parser; a mismatched parser would decode the
    /// bytes into the wrong type without any error at this point.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetGameReq> __Marshaller_pb_SSGetGameReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetGameReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetGameRes> __Marshaller_pb_SSGetGameRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetGameRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCurGameReq> __Marshaller_pb_SSCurGameReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCurGameReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCurGameRes> __Marshaller_pb_SSCurGameRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCurGameRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCommitOrcharWarStateReq> __Marshaller_pb_SSCommitOrcharWarStateReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCommitOrcharWarStateReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCommitOrcharWarStateRes> __Marshaller_pb_SSCommitOrcharWarStateRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCommitOrcharWarStateRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpsertMainlineRankProfileReq> __Marshaller_pb_SSUpsertMainlineRankProfileReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpsertMainlineRankProfileReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpsertMainlineRankProfileRes> __Marshaller_pb_SSUpsertMainlineRankProfileRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpsertMainlineRankProfileRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetMainlineRankProfileReq> __Marshaller_pb_SSGetMainlineRankProfileReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetMainlineRankProfileReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetMainlineRankProfileRes> __Marshaller_pb_SSGetMainlineRankProfileRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetMainlineRankProfileRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetBattleStageStoreReqDB> __Marshaller_pb_SSGetBattleStageStoreReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetBattleStageStoreReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetBattleStageStoreResDB> __Marshaller_pb_SSGetBattleStageStoreResDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetBattleStageStoreResDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpsertBattleStageStoreReqDB> __Marshaller_pb_SSUpsertBattleStageStoreReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpsertBattleStageStoreReqDB.Parser));
    /// <summary>
    /// SSCommonRes is shared as the reply of SSUpsertBattleStageStore, SSRecordUserGameInfo and
    /// SSUpsertLatestBattleReport, so changing its fields affects all three calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCommonRes> __Marshaller_pb_SSCommonRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCommonRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSConsumeBattleStageStoreReqDB> __Marshaller_pb_SSConsumeBattleStageStoreReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSConsumeBattleStageStoreReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSConsumeBattleStageStoreResDB> __Marshaller_pb_SSConsumeBattleStageStoreResDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSConsumeBattleStageStoreResDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSRecordUserGameInfoReqDB> __Marshaller_pb_SSRecordUserGameInfoReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSRecordUserGameInfoReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpsertLatestBattleReportReq> __Marshaller_pb_SSUpsertLatestBattleReportReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpsertLatestBattleReportReq.Parser));

    /// <summary>
    /// The string method name is part of the wire path and must match the server's proto exactly,
    /// including case.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSGetGameReq, global::Battle.Grpc.SSGetGameRes> __Method_GetUserGameInfo = new grpc::Method<global::Battle.Grpc.SSGetGameReq, global::Battle.Grpc.SSGetGameRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetUserGameInfo",
        __Marshaller_pb_SSGetGameReq,
        __Marshaller_pb_SSGetGameRes);

    /// <summary>
    /// This call sends an SSGetGameRes as its request and returns the same type, so the full record
    /// is passed in for update; both sides must keep using SSGetGameRes here or the bytes will not
    /// parse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSGetGameRes, global::Battle.Grpc.SSGetGameRes> __Method_UpdateUserGameInfo = new grpc::Method<global::Battle.Grpc.SSGetGameRes, global::Battle.Grpc.SSGetGameRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateUserGameInfo",
        __Marshaller_pb_SSGetGameRes,
        __Marshaller_pb_SSGetGameRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSCurGameReq, global::Battle.Grpc.SSCurGameRes> __Method_GetCurGameInfo = new grpc::Method<global::Battle.Grpc.SSCurGameReq, global::Battle.Grpc.SSCurGameRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetCurGameInfo",
        __Marshaller_pb_SSCurGameReq,
        __Marshaller_pb_SSCurGameRes);

    /// <summary>
    /// UpdateCurGameInfo shares its request and reply types with GetCurGameInfo; only the method
    /// name in the path tells the server which one to run.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSCurGameReq, global::Battle.Grpc.SSCurGameRes> __Method_UpdateCurGameInfo = new grpc::Method<global::Battle.Grpc.SSCurGameReq, global::Battle.Grpc.SSCurGameRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateCurGameInfo",
        __Marshaller_pb_SSCurGameReq,
        __Marshaller_pb_SSCurGameRes);

    /// <summary>
    /// Unlike the first four methods, the names from here on carry the SS prefix on the wire as
    /// well, so callers and servers must use "SSCommitOrcharWarState", not "CommitOrcharWarState".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSCommitOrcharWarStateReq, global::Battle.Grpc.SSCommitOrcharWarStateRes> __Method_SSCommitOrcharWarState = new grpc::Method<global::Battle.Grpc.SSCommitOrcharWarStateReq, global::Battle.Grpc.SSCommitOrcharWarStateRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSCommitOrcharWarState",
        __Marshaller_pb_SSCommitOrcharWarStateReq,
        __Marshaller_pb_SSCommitOrcharWarStateRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSUpsertMainlineRankProfileReq, global::Battle.Grpc.SSUpsertMainlineRankProfileRes> __Method_SSUpsertMainlineRankProfile = new grpc::Method<global::Battle.Grpc.SSUpsertMainlineRankProfileReq, global::Battle.Grpc.SSUpsertMainlineRankProfileRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSUpsertMainlineRankProfile",
        __Marshaller_pb_SSUpsertMainlineRankProfileReq,
        __Marshaller_pb_SSUpsertMainlineRankProfileRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSGetMainlineRankProfileReq, global::Battle.Grpc.SSGetMainlineRankProfileRes> __Method_SSGetMainlineRankProfile = new grpc::Method<global::Battle.Grpc.SSGetMainlineRankProfileReq, global::Battle.Grpc.SSGetMainlineRankProfileRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSGetMainlineRankProfile",
        __Marshaller_pb_SSGetMainlineRankProfileReq,
        __Marshaller_pb_SSGetMainlineRankProfileRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSGetBattleStageStoreReqDB, global::Battle.Grpc.SSGetBattleStageStoreResDB> __Method_SSGetBattleStageStore = new grpc::Method<global::Battle.Grpc.SSGetBattleStageStoreReqDB, global::Battle.Grpc.SSGetBattleStageStoreResDB>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSGetBattleStageStore",
        __Marshaller_pb_SSGetBattleStageStoreReqDB,
        __Marshaller_pb_SSGetBattleStageStoreResDB);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSUpsertBattleStageStoreReqDB, global::Battle.Grpc.SSCommonRes> __Method_SSUpsertBattleStageStore = new grpc::Method<global::Battle.Grpc.SSUpsertBattleStageStoreReqDB, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSUpsertBattleStageStore",
        __Marshaller_pb_SSUpsertBattleStageStoreReqDB,
        __Marshaller_pb_SSCommonRes);

    /// <summary>
    /// The server handler for this path returns the stored setup and clears it in one call, so
    /// retrying a call whose reply was lost can return an empty result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSConsumeBattleStageStoreReqDB, global::Battle.Grpc.SSConsumeBattleStageStoreResDB> __Method_SSConsumeBattleStageStore = new grpc::Method<global::Battle.Grpc.SSConsumeBattleStageStoreReqDB, global::Battle.Grpc.SSConsumeBattleStageStoreResDB>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSConsumeBattleStageStore",
        __Marshaller_pb_SSConsumeBattleStageStoreReqDB,
        __Marshaller_pb_SSConsumeBattleStageStoreResDB);

    /// <summary>
    /// This call adds a new report entry each time, so sending it twice records two entries.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSRecordUserGameInfoReqDB, global::Battle.Grpc.SSCommonRes> __Method_SSRecordUserGameInfo = new grpc::Method<global::Battle.Grpc.SSRecordUserGameInfoReqDB, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSRecordUserGameInfo",
        __Marshaller_pb_SSRecordUserGameInfoReqDB,
        __Marshaller_pb_SSCommonRes);

    /// <summary>
    /// This call writes the latest battle report and replay on the stored game record, replacing
    /// the previous ones rather than appending.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSUpsertLatestBattleReportReq, global::Battle.Grpc.SSCommonRes> __Method_SSUpsertLatestBattleReport = new grpc::Method<global::Battle.Grpc.SSUpsertLatestBattleReportReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSUpsertLatestBattleReport",
        __Marshaller_pb_SSUpsertLatestBattleReportReq,
        __Marshaller_pb_SSCommonRes);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // The index selects this service by its position among the services declared in the
      // SsGameReflection descriptor, so adding, removing or reordering services there shifts it
      // and makes this property return another service's descriptor.
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.Services[9]; }
    }

    /// <summary>Base class for server-side implementations of GameDB</summary>
    [grpc::BindServiceMethod(typeof(GameDB), "BindService")]
    public abstract class GameDBBase
    {
      /// <summary>
      /// 查询
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSGetGameRes> GetUserGameInfo(global::Battle.Grpc.SSGetGameReq request, grpc::ServerCallContext context)
      {
        // Any method not overridden in a subclass answers clients with StatusCode.Unimplemented
        // and an empty detail message.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 更新
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSGetGameRes> UpdateUserGameInfo(global::Battle.Grpc.SSGetGameRes request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 当前游戏查询
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCurGameRes> GetCurGameInfo(global::Battle.Grpc.SSCurGameReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 当前游戏更新
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCurGameRes> UpdateCurGameInfo(global::Battle.Grpc.SSCurGameReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 3v3 战报提交
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommitOrcharWarStateRes> SSCommitOrcharWarState(global::Battle.Grpc.SSCommitOrcharWarStateReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 主线段位档案
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSUpsertMainlineRankProfileRes> SSUpsertMainlineRankProfile(global::Battle.Grpc.SSUpsertMainlineRankProfileReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 查询主线段位档案
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSGetMainlineRankProfileRes> SSGetMainlineRankProfile(global::Battle.Grpc.SSGetMainlineRankProfileReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 战术台预存
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSGetBattleStageStoreResDB> SSGetBattleStageStore(global::Battle.Grpc.SSGetBattleStageStoreReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 战术台保存
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSUpsertBattleStageStore(global::Battle.Grpc.SSUpsertBattleStageStoreReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 战术台拉取并清空（买快捷键调用）
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSConsumeBattleStageStoreResDB> SSConsumeBattleStageStore(global::Battle.Grpc.SSConsumeBattleStageStoreReqDB request, grpc::ServerCallContext context)
      {
        // Overrides should clear the stored setup only after it has been read into the reply,
        // since the caller has no other way to get it back.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 新增一个用户战报数据
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSRecordUserGameInfo(global::Battle.Grpc.SSRecordUserGameInfoReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 更新 UserGameInfo 的 LatestBattleReport&LatestReplaySave（战斗结算写库）
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSUpsertLatestBattleReport(global::Battle.Grpc.SSUpsertLatestBattleReportReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for GameDB</summary>
    public class GameDBClient : grpc::ClientBase<GameDBClient>
    {
      /// <summary>Creates a new client for GameDB</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public GameDBClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for GameDB that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public GameDBClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected GameDBClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected GameDBClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }
      /// <summary>
      /// 查询
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetGameRes GetUserGameInfo(global::Battle.Grpc.SSGetGameReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Null headers, a null deadline and a default token mean no extra metadata, no time limit
        // and no cancellation.
        return GetUserGameInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 查询
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetGameRes GetUserGameInfo(global::Battle.Grpc.SSGetGameReq request, grpc::CallOptions options)
      {
        // The blocking form waits on the calling thread until the reply arrives; calling it from
        // Unity's main thread freezes the frame for the full round trip.
        return CallInvoker.BlockingUnaryCall(__Method_GetUserGameInfo, null, options, request);
      }
      /// <summary>
      /// 查询
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetGameRes> GetUserGameInfoAsync(global::Battle.Grpc.SSGetGameReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // With no deadline set, an unanswered call waits indefinitely unless the token is
        // cancelled.
        return GetUserGameInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 查询
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetGameRes> GetUserGameInfoAsync(global::Battle.Grpc.SSGetGameReq request, grpc::CallOptions options)
      {
        // The async form returns at once; the reply, or an RpcException on failure, comes from
        // awaiting ResponseAsync, and the returned call should be disposed to release its
        // resources.
        return CallInvoker.AsyncUnaryCall(__Method_GetUserGameInfo, null, options, request);
      }
      /// <summary>
      /// 更新
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetGameRes UpdateUserGameInfo(global::Battle.Grpc.SSGetGameRes request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateUserGameInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 更新
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetGameRes UpdateUserGameInfo(global::Battle.Grpc.SSGetGameRes request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_UpdateUserGameInfo, null, options, request);
      }
      /// <summary>
      /// 更新
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetGameRes> UpdateUserGameInfoAsync(global::Battle.Grpc.SSGetGameRes request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateUserGameInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 更新
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetGameRes> UpdateUserGameInfoAsync(global::Battle.Grpc.SSGetGameRes request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_UpdateUserGameInfo, null, options, request);
      }
      /// <summary>
      /// 当前游戏查询
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCurGameRes GetCurGameInfo(global::Battle.Grpc.SSCurGameReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetCurGameInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 当前游戏查询
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCurGameRes GetCurGameInfo(global::Battle.Grpc.SSCurGameReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetCurGameInfo, null, options, request);
      }
      /// <summary>
      /// 当前游戏查询
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCurGameRes> GetCurGameInfoAsync(global::Battle.Grpc.SSCurGameReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetCurGameInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 当前游戏查询
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCurGameRes> GetCurGameInfoAsync(global::Battle.Grpc.SSCurGameReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetCurGameInfo, null, options, request);
      }
      /// <summary>
      /// 当前游戏更新
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCurGameRes UpdateCurGameInfo(global::Battle.Grpc.SSCurGameReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateCurGameInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 当前游戏更新
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCurGameRes UpdateCurGameInfo(global::Battle.Grpc.SSCurGameReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_UpdateCurGameInfo, null, options, request);
      }
      /// <summary>
      /// 当前游戏更新
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCurGameRes> UpdateCurGameInfoAsync(global::Battle.Grpc.SSCurGameReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateCurGameInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 当前游戏更新
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCurGameRes> UpdateCurGameInfoAsync(global::Battle.Grpc.SSCurGameReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_UpdateCurGameInfo, null, options, request);
      }
      /// <summary>
      /// 3v3 战报提交
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommitOrcharWarStateRes SSCommitOrcharWarState(global::Battle.Grpc.SSCommitOrcharWarStateReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSCommitOrcharWarState(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 3v3 战报提交
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommitOrcharWarStateRes SSCommitOrcharWarState(global::Battle.Grpc.SSCommitOrcharWarStateReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSCommitOrcharWarState, null, options, request);
      }
      /// <summary>
      /// 3v3 战报提交
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommitOrcharWarStateRes> SSCommitOrcharWarStateAsync(global::Battle.Grpc.SSCommitOrcharWarStateReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSCommitOrcharWarStateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 3v3 战报提交
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommitOrcharWarStateRes> SSCommitOrcharWarStateAsync(global::Battle.Grpc.SSCommitOrcharWarStateReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSCommitOrcharWarState, null, options, request);
      }
      /// <summary>
      /// 主线段位档案
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSUpsertMainlineRankProfileRes SSUpsertMainlineRankProfile(global::Battle.Grpc.SSUpsertMainlineRankProfileReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpsertMainlineRankProfile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 主线段位档案
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSUpsertMainlineRankProfileRes SSUpsertMainlineRankProfile(global::Battle.Grpc.SSUpsertMainlineRankProfileReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSUpsertMainlineRankProfile, null, options, request);
      }
      /// <summary>
      /// 主线段位档案
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSUpsertMainlineRankProfileRes> SSUpsertMainlineRankProfileAsync(global::Battle.Grpc.SSUpsertMainlineRankProfileReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpsertMainlineRankProfileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 主线段位档案
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSUpsertMainlineRankProfileRes> SSUpsertMainlineRankProfileAsync(global::Battle.Grpc.SSUpsertMainlineRankProfileReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSUpsertMainlineRankProfile, null, options, request);
      }
      /// <summary>
      /// 查询主线段位档案
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetMainlineRankProfileRes SSGetMainlineRankProfile(global::Battle.Grpc.SSGetMainlineRankProfileReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetMainlineRankProfile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 查询主线段位档案
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetMainlineRankProfileRes SSGetMainlineRankProfile(global::Battle.Grpc.SSGetMainlineRankProfileReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSGetMainlineRankProfile, null, options, request);
      }
      /// <summary>
      /// 查询主线段位档案
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetMainlineRankProfileRes> SSGetMainlineRankProfileAsync(global::Battle.Grpc.SSGetMainlineRankProfileReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetMainlineRankProfileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 查询主线段位档案
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetMainlineRankProfileRes> SSGetMainlineRankProfileAsync(global::Battle.Grpc.SSGetMainlineRankProfileReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSGetMainlineRankProfile, null, options, request);
      }
      /// <summary>
      /// 战术台预存
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetBattleStageStoreResDB SSGetBattleStageStore(global::Battle.Grpc.SSGetBattleStageStoreReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetBattleStageStore(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 战术台预存
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetBattleStageStoreResDB SSGetBattleStageStore(global::Battle.Grpc.SSGetBattleStageStoreReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSGetBattleStageStore, null, options, request);
      }
      /// <summary>
      /// 战术台预存
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetBattleStageStoreResDB> SSGetBattleStageStoreAsync(global::Battle.Grpc.SSGetBattleStageStoreReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetBattleStageStoreAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 战术台预存
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetBattleStageStoreResDB> SSGetBattleStageStoreAsync(global::Battle.Grpc.SSGetBattleStageStoreReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSGetBattleStageStore, null, options, request);
      }
      /// <summary>
      /// 战术台保存
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSUpsertBattleStageStore(global::Battle.Grpc.SSUpsertBattleStageStoreReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpsertBattleStageStore(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 战术台保存
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSUpsertBattleStageStore(global::Battle.Grpc.SSUpsertBattleStageStoreReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSUpsertBattleStageStore, null, options, request);
      }
      /// <summary>
      /// 战术台保存
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSUpsertBattleStageStoreAsync(global::Battle.Grpc.SSUpsertBattleStageStoreReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpsertBattleStageStoreAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 战术台保存
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSUpsertBattleStageStoreAsync(global::Battle.Grpc.SSUpsertBattleStageStoreReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSUpsertBattleStageStore, null, options, request);
      }
      /// <summary>
      /// 战术台拉取并清空（买快捷键调用）
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSConsumeBattleStageStoreResDB SSConsumeBattleStageStore(global::Battle.Grpc.SSConsumeBattleStageStoreReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSConsumeBattleStageStore(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 战术台拉取并清空（买快捷键调用）
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSConsumeBattleStageStoreResDB SSConsumeBattleStageStore(global::Battle.Grpc.SSConsumeBattleStageStoreReqDB request, grpc::CallOptions options)
      {
        // Because this call clears the store on the server, a deadline that expires after the
        // server acted still loses the stored setup for the caller.
        return CallInvoker.BlockingUnaryCall(__Method_SSConsumeBattleStageStore, null, options, request);
      }
      /// <summary>
      /// 战术台拉取并清空（买快捷键调用）
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSConsumeBattleStageStoreResDB> SSConsumeBattleStageStoreAsync(global::Battle.Grpc.SSConsumeBattleStageStoreReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSConsumeBattleStageStoreAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 战术台拉取并清空（买快捷键调用）
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSConsumeBattleStageStoreResDB> SSConsumeBattleStageStoreAsync(global::Battle.Grpc.SSConsumeBattleStageStoreReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSConsumeBattleStageStore, null, options, request);
      }
      /// <summary>
      /// 新增一个用户战报数据
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSRecordUserGameInfo(global::Battle.Grpc.SSRecordUserGameInfoReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSRecordUserGameInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 新增一个用户战报数据
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSRecordUserGameInfo(global::Battle.Grpc.SSRecordUserGameInfoReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSRecordUserGameInfo, null, options, request);
      }
      /// <summary>
      /// 新增一个用户战报数据
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSRecordUserGameInfoAsync(global::Battle.Grpc.SSRecordUserGameInfoReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSRecordUserGameInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 新增一个用户战报数据
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSRecordUserGameInfoAsync(global::Battle.Grpc.SSRecordUserGameInfoReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSRecordUserGameInfo, null, options, request);
      }
      /// <summary>
      /// 更新 UserGameInfo 的 LatestBattleReport&LatestReplaySave（战斗结算写库）
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSUpsertLatestBattleReport(global::Battle.Grpc.SSUpsertLatestBattleReportReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpsertLatestBattleReport(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 更新 UserGameInfo 的 LatestBattleReport&LatestReplaySave（战斗结算写库）
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSUpsertLatestBattleReport(global::Battle.Grpc.SSUpsertLatestBattleReportReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSUpsertLatestBattleReport, null, options, request);
      }
      /// <summary>
      /// 更新 UserGameInfo 的 LatestBattleReport&LatestReplaySave（战斗结算写库）
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSUpsertLatestBattleReportAsync(global::Battle.Grpc.SSUpsertLatestBattleReportReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpsertLatestBattleReportAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 更新 UserGameInfo 的 LatestBattleReport&LatestReplaySave（战斗结算写库）
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSUpsertLatestBattleReportAsync(global::Battle.Grpc.SSUpsertLatestBattleReportReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSUpsertLatestBattleReport, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override GameDBClient NewInstance(ClientBaseConfiguration configuration)
      {
        // WithHost and similar ClientBase helpers rely on this to build a copy of the client with
        // changed settings while keeping the same call invoker.
        return new GameDBClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(GameDBBase serviceImpl)
    {
      // Every method path must be added here; a method left out is answered with Unimplemented
      // even if the subclass overrides it.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetUserGameInfo, serviceImpl.GetUserGameInfo)
          .AddMethod(__Method_UpdateUserGameInfo, serviceImpl.UpdateUserGameInfo)
          .AddMethod(__Method_GetCurGameInfo, serviceImpl.GetCurGameInfo)
          .AddMethod(__Method_UpdateCurGameInfo, serviceImpl.UpdateCurGameInfo)
          .AddMethod(__Method_SSCommitOrcharWarState, serviceImpl.SSCommitOrcharWarState)
          .AddMethod(__Method_SSUpsertMainlineRankProfile, serviceImpl.SSUpsertMainlineRankProfile)
          .AddMethod(__Method_SSGetMainlineRankProfile, serviceImpl.SSGetMainlineRankProfile)
          .AddMethod(__Method_SSGetBattleStageStore, serviceImpl.SSGetBattleStageStore)
          .AddMethod(__Method_SSUpsertBattleStageStore, serviceImpl.SSUpsertBattleStageStore)
          .AddMethod(__Method_SSConsumeBattleStageStore, serviceImpl.SSConsumeBattleStageStore)
          .AddMethod(__Method_SSRecordUserGameInfo, serviceImpl.SSRecordUserGameInfo)
          .AddMethod(__Method_SSUpsertLatestBattleReport, serviceImpl.SSUpsertLatestBattleReport).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, GameDBBase serviceImpl)
    {
      // A null implementation registers the method paths without handlers, which lets a binder
      // learn the service's methods without a live instance.
      serviceBinder.AddMethod(__Method_GetUserGameInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSGetGameReq, global::Battle.Grpc.SSGetGameRes>(serviceImpl.GetUserGameInfo));
      // The delegate type arguments must match the method's request and reply types exactly, or
      // the call does not compile.
      serviceBinder.AddMethod(__Method_UpdateUserGameInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSGetGameRes, global::Battle.Grpc.SSGetGameRes>(serviceImpl.UpdateUserGameInfo));
      serviceBinder.AddMethod(__Method_GetCurGameInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSCurGameReq, global::Battle.Grpc.SSCurGameRes>(serviceImpl.GetCurGameInfo));
      serviceBinder.AddMethod(__Method_UpdateCurGameInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSCurGameReq, global::Battle.Grpc.SSCurGameRes>(serviceImpl.UpdateCurGameInfo));
      serviceBinder.AddMethod(__Method_SSCommitOrcharWarState, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSCommitOrcharWarStateReq, global::Battle.Grpc.SSCommitOrcharWarStateRes>(serviceImpl.SSCommitOrcharWarState));
      serviceBinder.AddMethod(__Method_SSUpsertMainlineRankProfile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSUpsertMainlineRankProfileReq, global::Battle.Grpc.SSUpsertMainlineRankProfileRes>(serviceImpl.SSUpsertMainlineRankProfile));
      serviceBinder.AddMethod(__Method_SSGetMainlineRankProfile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSGetMainlineRankProfileReq, global::Battle.Grpc.SSGetMainlineRankProfileRes>(serviceImpl.SSGetMainlineRankProfile));
      serviceBinder.AddMethod(__Method_SSGetBattleStageStore, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSGetBattleStageStoreReqDB, global::Battle.Grpc.SSGetBattleStageStoreResDB>(serviceImpl.SSGetBattleStageStore));
      serviceBinder.AddMethod(__Method_SSUpsertBattleStageStore, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSUpsertBattleStageStoreReqDB, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSUpsertBattleStageStore));
      serviceBinder.AddMethod(__Method_SSConsumeBattleStageStore, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSConsumeBattleStageStoreReqDB, global::Battle.Grpc.SSConsumeBattleStageStoreResDB>(serviceImpl.SSConsumeBattleStageStore));
      serviceBinder.AddMethod(__Method_SSRecordUserGameInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSRecordUserGameInfoReqDB, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSRecordUserGameInfo));
      serviceBinder.AddMethod(__Method_SSUpsertLatestBattleReport, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSUpsertLatestBattleReportReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSUpsertLatestBattleReport));
    }

  }
}
#endregion
