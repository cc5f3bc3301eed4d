/*
 * Sets up client and server plumbing for a unary-only gRPC service, pb.BattleMgrApi, with eleven
 * calls, each taking its own protobuf request message and answering with SSCommonRes. A shared
 * serializer and deserializer convert messages to and from bytes, taking a buffer-based path when
 * the message type implements IBufferMessage and a byte-array path otherwise. Static method
 * descriptors combine the service name, each call name and the matching marshallers. The client
 * sends every call through its CallInvoker using those descriptors, and both BindService overloads
 * map the same descriptors to the overridable handlers of BattleMgrApiBase.
 */
#pragma warning disable 0414, 1591, 0612, 3021, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Battle.Grpc {
  public static partial class BattleMgrApi
  {
    /// <summary>
    /// Prefix of every method's full path. gRPC addresses a call as /service/method, so
    /// SSRegisterBattle travels as /pb.BattleMgrApi/SSRegisterBattle. Client and server must agree
    /// on this string exactly; a server that does not know the path answers with status
    /// Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "pb.BattleMgrApi";

    /// <summary>
    /// Serializer shared by all twelve marshallers below. Messages implementing IBufferMessage are
    /// written straight into the transport's buffer; any other message is first turned into a fresh
    /// byte array. Each branch ends with one Complete call, which hands the finished payload to the
    /// transport.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // The test is made on the runtime object, so it runs on every serialization. Reading uses
      // the cached per-type flag instead, because no instance exists before parsing.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The size from CalculateSize is declared before anything is written, so the context knows
        // the payload length in advance. The bytes WriteTo emits afterwards must total exactly
        // this length.
        context.SetPayloadLength(message.CalculateSize());
        // WriteTo serializes into the IBufferWriter supplied by the context, so no separate byte[]
        // for the whole message is allocated on this path.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // The parameterless Complete signals that the payload has already been written through the
        // buffer writer, rather than being passed in as an array.
        context.Complete();
        // Returning here stops the fallback below from serializing the message a second time and
        // completing the context twice.
        return;
      }
      // Fallback for messages without buffer support. ToByteArray builds the whole payload in a
      // new array, and Complete(byte[]) hands it over in one step.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Per-type cache. Each closed type __Helper_MessageCache&lt;T&gt; gets its own static field,
    /// initialized once on first use. The reflection check below therefore runs once per message
    /// type, not on every deserialization.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T implements IBufferMessage. For example, with T = SSCommonRes it is computed
      /// the first time a SSCommonRes is read and reused for every later response of any method.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Deserializer shared by all marshallers. The parser argument fixes which message type is
    /// produced, and the IMessage&lt;T&gt; constraint ties T to that parser's type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Reads the cached per-type flag instead of inspecting an instance, since the message does
      // not exist until ParseFrom returns.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Buffer-capable types are parsed straight from the payload as a ReadOnlySequence,
        // avoiding a copy into one contiguous array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Other types get the payload copied into a new byte array, which ParseFrom then reads.
      // Malformed bytes surface from the protobuf parser as an InvalidProtocolBufferException on
      // either path.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller pairs the shared serializer with a deserializer bound to one message type's
    /// static Parser. The lambda captures nothing else, so one marshaller instance serves every
    /// call that uses the type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSRegisterBattleReq> __Marshaller_pb_SSRegisterBattleReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSRegisterBattleReq.Parser));
    /// <summary>
    /// SSCommonRes is the response type of all eleven methods, so every method descriptor below
    /// shares this single marshaller for its response.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCommonRes> __Marshaller_pb_SSCommonRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCommonRes.Parser));
    /// <summary>
    /// Marshaller for SSBattleCreateRoomRes. In this service that type is the request of
    /// SSSyncBattleCreateRoom, not a response.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSBattleCreateRoomRes> __Marshaller_pb_SSBattleCreateRoomRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSBattleCreateRoomRes.Parser));
    /// <summary>
    /// From here to the end of the block, each marshaller is referenced by exactly one method
    /// descriptor, as is the SSRegisterBattleReq marshaller above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSSyncBattleStoreReq> __Marshaller_pb_SSSyncBattleStoreReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSSyncBattleStoreReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSSyncRoomInfoReq> __Marshaller_pb_SSSyncRoomInfoReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSSyncRoomInfoReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSSyncAllRoomInfoReq> __Marshaller_pb_SSSyncAllRoomInfoReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSSyncAllRoomInfoReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSSyncRoomResultInfoReq> __Marshaller_pb_SSSyncRoomResultInfoReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSSyncRoomResultInfoReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSSyncRoomGameOverInfoReq> __Marshaller_pb_SSSyncRoomGameOverInfoReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSSyncRoomGameOverInfoReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSBattleStartCostEnergyReq> __Marshaller_pb_SSBattleStartCostEnergyReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSBattleStartCostEnergyReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSBattleRemoveRoomReq> __Marshaller_pb_SSBattleRemoveRoomReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSBattleRemoveRoomReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSOnUserLoginReq> __Marshaller_pb_SSOnUserLoginReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSOnUserLoginReq.Parser));
    /// <summary>
    /// Last marshaller of the block. All of them are static fields initialized before the
    /// descriptors that read them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSBattleUpdateItemReq> __Marshaller_pb_SSBattleUpdateItemReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSBattleUpdateItemReq.Parser));

    /// <summary>
    /// Each method descriptor binds MethodType.Unary (one request, one response), the service name,
    /// the call name sent on the wire, and the request and response marshallers. These fields read
    /// the marshaller fields during static initialization, which C# runs in textual order. A
    /// marshaller declared below its descriptor would therefore still be null when passed in.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSRegisterBattleReq, global::Battle.Grpc.SSCommonRes> __Method_SSRegisterBattle = new grpc::Method<global::Battle.Grpc.SSRegisterBattleReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSRegisterBattle",
        __Marshaller_pb_SSRegisterBattleReq,
        __Marshaller_pb_SSCommonRes);

    /// <summary>
    /// The request type of this call is SSBattleCreateRoomRes, while its wire name is
    /// SSSyncBattleCreateRoom. The client and both BindService overloads reach the call only
    /// through this field.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSBattleCreateRoomRes, global::Battle.Grpc.SSCommonRes> __Method_SSSyncBattleCreateRoom = new grpc::Method<global::Battle.Grpc.SSBattleCreateRoomRes, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSSyncBattleCreateRoom",
        __Marshaller_pb_SSBattleCreateRoomRes,
        __Marshaller_pb_SSCommonRes);

    /// <summary>
    /// The name string must match the peer's exactly, including case, because it forms the path
    /// /pb.BattleMgrApi/SSSyncBattleStore.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSSyncBattleStoreReq, global::Battle.Grpc.SSCommonRes> __Method_SSSyncBattleStore = new grpc::Method<global::Battle.Grpc.SSSyncBattleStoreReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSSyncBattleStore",
        __Marshaller_pb_SSSyncBattleStoreReq,
        __Marshaller_pb_SSCommonRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSSyncRoomInfoReq, global::Battle.Grpc.SSCommonRes> __Method_SSSyncRoomInfo = new grpc::Method<global::Battle.Grpc.SSSyncRoomInfoReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSSyncRoomInfo",
        __Marshaller_pb_SSSyncRoomInfoReq,
        __Marshaller_pb_SSCommonRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSSyncAllRoomInfoReq, global::Battle.Grpc.SSCommonRes> __Method_SSSyncAllRoomInfo = new grpc::Method<global::Battle.Grpc.SSSyncAllRoomInfoReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSSyncAllRoomInfo",
        __Marshaller_pb_SSSyncAllRoomInfoReq,
        __Marshaller_pb_SSCommonRes);

    /// <summary>
    /// The client, BindService and the binder overload all share this one descriptor object, so its
    /// name and marshallers apply identically on both sides of the call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSSyncRoomResultInfoReq, global::Battle.Grpc.SSCommonRes> __Method_SSSyncRoomResultInfo = new grpc::Method<global::Battle.Grpc.SSSyncRoomResultInfoReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSSyncRoomResultInfo",
        __Marshaller_pb_SSSyncRoomResultInfoReq,
        __Marshaller_pb_SSCommonRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSSyncRoomGameOverInfoReq, global::Battle.Grpc.SSCommonRes> __Method_SSSyncRoomGameOverInfo = new grpc::Method<global::Battle.Grpc.SSSyncRoomGameOverInfoReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSSyncRoomGameOverInfo",
        __Marshaller_pb_SSSyncRoomGameOverInfoReq,
        __Marshaller_pb_SSCommonRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSBattleStartCostEnergyReq, global::Battle.Grpc.SSCommonRes> __Method_SSBattleStartCostEnergy = new grpc::Method<global::Battle.Grpc.SSBattleStartCostEnergyReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSBattleStartCostEnergy",
        __Marshaller_pb_SSBattleStartCostEnergyReq,
        __Marshaller_pb_SSCommonRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSBattleRemoveRoomReq, global::Battle.Grpc.SSCommonRes> __Method_SSBattleRemoveRoom = new grpc::Method<global::Battle.Grpc.SSBattleRemoveRoomReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSBattleRemoveRoom",
        __Marshaller_pb_SSBattleRemoveRoomReq,
        __Marshaller_pb_SSCommonRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSOnUserLoginReq, global::Battle.Grpc.SSCommonRes> __Method_SSOnUserLogin = new grpc::Method<global::Battle.Grpc.SSOnUserLoginReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSOnUserLogin",
        __Marshaller_pb_SSOnUserLoginReq,
        __Marshaller_pb_SSCommonRes);

    /// <summary>
    /// Final descriptor. Each of the eleven is referenced by both BindService overloads and by the
    /// client's blocking and async calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSBattleUpdateItemReq, global::Battle.Grpc.SSCommonRes> __Method_SSBattleUpdateItem = new grpc::Method<global::Battle.Grpc.SSBattleUpdateItemReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSBattleUpdateItem",
        __Marshaller_pb_SSBattleUpdateItemReq,
        __Marshaller_pb_SSCommonRes);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Looks up this service by position in the file descriptor exposed by SsBattleReflection.
      // Index 1 means it is the second service declared there, so the result depends on that
      // declaration order.
      get { return global::Battle.Grpc.SsBattleReflection.Descriptor.Services[1]; }
    }

    /// <summary>Base class for server-side implementations of BattleMgrApi</summary>
    [grpc::BindServiceMethod(typeof(BattleMgrApi), "BindService")]
    public abstract partial class BattleMgrApiBase
    {
      /// <summary>
      /// Default handler. A server subclass overrides the calls it serves; any call left
      /// unoverridden fails with status Unimplemented and an empty detail string, which a Grpc.Core
      /// client sees as an RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSRegisterBattle(global::Battle.Grpc.SSRegisterBattleReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override receives the request already deserialized by the SSBattleCreateRoomRes
      /// marshaller and returns a task producing SSCommonRes. The ServerCallContext carries the
      /// caller's headers, deadline and cancellation token.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSSyncBattleCreateRoom(global::Battle.Grpc.SSBattleCreateRoomRes request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Throwing is enough here: the gRPC server turns an RpcException escaping a handler into the
      /// status that exception carries, here Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSSyncBattleStore(global::Battle.Grpc.SSSyncBattleStoreReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Because these members are virtual with a default body, not abstract, a subclass compiles
      /// while serving only part of the service.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSSyncRoomInfo(global::Battle.Grpc.SSSyncRoomInfoReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSSyncAllRoomInfo(global::Battle.Grpc.SSSyncAllRoomInfoReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// If an override throws an exception other than RpcException, the client receives status
      /// Unknown rather than a specific code. Overrides that need a particular status throw
      /// RpcException with it, as these defaults do.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSSyncRoomResultInfo(global::Battle.Grpc.SSSyncRoomResultInfoReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSSyncRoomGameOverInfo(global::Battle.Grpc.SSSyncRoomGameOverInfoReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The returned task completes the call. Awaiting work inside an override delays the
      /// response, but not beyond the deadline found on the ServerCallContext.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSBattleStartCostEnergy(global::Battle.Grpc.SSBattleStartCostEnergyReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSBattleRemoveRoom(global::Battle.Grpc.SSBattleRemoveRoomReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSOnUserLogin(global::Battle.Grpc.SSOnUserLoginReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Last default handler. BindService wires each of the eleven methods by name, so an override
      /// takes effect once an instance of the subclass is bound.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSBattleUpdateItem(global::Battle.Grpc.SSBattleUpdateItemReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for BattleMgrApi</summary>
    public partial class BattleMgrApiClient : grpc::ClientBase<BattleMgrApiClient>
    {
      /// <summary>Creates a new client for BattleMgrApi</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public BattleMgrApiClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for BattleMgrApi that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public BattleMgrApiClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected BattleMgrApiClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected BattleMgrApiClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Convenience overload that packs the optional headers, deadline and cancellation token into
      /// CallOptions and forwards to the overload below. With every argument left at its default,
      /// the call has no extra headers, no deadline and no cancellation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSRegisterBattle(global::Battle.Grpc.SSRegisterBattleReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSRegisterBattle(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking form: the calling thread waits for the response, and a non-OK status is raised as
      /// RpcException. The null argument is the host, leaving the target to the channel or invoker.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSRegisterBattle(global::Battle.Grpc.SSRegisterBattleReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSRegisterBattle, null, options, request);
      }
      /// <summary>
      /// Async form with the same optional arguments. The returned AsyncUnaryCall can be awaited
      /// for the SSCommonRes and also exposes the response headers and final status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSRegisterBattleAsync(global::Battle.Grpc.SSRegisterBattleReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSRegisterBattleAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Starts the call without blocking. Disposing the AsyncUnaryCall before it finishes cancels
      /// the call; after a normal finish, disposing has no effect.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSRegisterBattleAsync(global::Battle.Grpc.SSRegisterBattleReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSRegisterBattle, null, options, request);
      }

      /// <summary>
      /// Same four-overload pattern as SSRegisterBattle, with an SSBattleCreateRoomRes as the
      /// request parameter.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSSyncBattleCreateRoom(global::Battle.Grpc.SSBattleCreateRoomRes request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSyncBattleCreateRoom(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSSyncBattleCreateRoom(global::Battle.Grpc.SSBattleCreateRoomRes request, grpc::CallOptions options)
      {
        // Uses the __Method_SSSyncBattleCreateRoom descriptor, so the name sent on the wire is
        // SSSyncBattleCreateRoom.
        return CallInvoker.BlockingUnaryCall(__Method_SSSyncBattleCreateRoom, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSSyncBattleCreateRoomAsync(global::Battle.Grpc.SSBattleCreateRoomRes request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSyncBattleCreateRoomAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSSyncBattleCreateRoomAsync(global::Battle.Grpc.SSBattleCreateRoomRes request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSSyncBattleCreateRoom, null, options, request);
      }

      /// <summary>
      /// The deadline is an absolute DateTime. For example, DateTime.UtcNow.AddSeconds(5) allows
      /// five seconds; when it passes, the call ends with status DeadlineExceeded.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSSyncBattleStore(global::Battle.Grpc.SSSyncBattleStoreReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSyncBattleStore(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Callers holding a prepared CallOptions, such as one reused across several calls, can call
      /// this overload directly and skip the wrapping step.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSSyncBattleStore(global::Battle.Grpc.SSSyncBattleStoreReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSSyncBattleStore, null, options, request);
      }
      /// <summary>
      /// Cancelling the token passed here ends the call on the client side with status Cancelled,
      /// raised as RpcException when the call is awaited.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSSyncBattleStoreAsync(global::Battle.Grpc.SSSyncBattleStoreReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSyncBattleStoreAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSSyncBattleStoreAsync(global::Battle.Grpc.SSSyncBattleStoreReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSSyncBattleStore, null, options, request);
      }

      /// <summary>
      /// Every method on this client is virtual, so a test double built with the protected
      /// parameterless constructor can override single calls without a channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSSyncRoomInfo(global::Battle.Grpc.SSSyncRoomInfoReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSyncRoomInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSSyncRoomInfo(global::Battle.Grpc.SSSyncRoomInfoReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSSyncRoomInfo, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSSyncRoomInfoAsync(global::Battle.Grpc.SSSyncRoomInfoReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSyncRoomInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSSyncRoomInfoAsync(global::Battle.Grpc.SSSyncRoomInfoReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSSyncRoomInfo, null, options, request);
      }

      /// <summary>
      /// Like the other calls, this one sends the request once. Nothing here retries a failed call;
      /// any retry comes from the channel's own configuration or from the caller.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSSyncAllRoomInfo(global::Battle.Grpc.SSSyncAllRoomInfoReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSyncAllRoomInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSSyncAllRoomInfo(global::Battle.Grpc.SSSyncAllRoomInfoReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSSyncAllRoomInfo, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSSyncAllRoomInfoAsync(global::Battle.Grpc.SSSyncAllRoomInfoReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSyncAllRoomInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSSyncAllRoomInfoAsync(global::Battle.Grpc.SSSyncAllRoomInfoReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSSyncAllRoomInfo, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSSyncRoomResultInfo(global::Battle.Grpc.SSSyncRoomResultInfoReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSyncRoomResultInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSSyncRoomResultInfo(global::Battle.Grpc.SSSyncRoomResultInfoReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSSyncRoomResultInfo, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSSyncRoomResultInfoAsync(global::Battle.Grpc.SSSyncRoomResultInfoReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSyncRoomResultInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSSyncRoomResultInfoAsync(global::Battle.Grpc.SSSyncRoomResultInfoReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSSyncRoomResultInfo, null, options, request);
      }

      /// <summary>
      /// Headers passed here become request metadata, which the server reads from
      /// ServerCallContext.RequestHeaders.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSSyncRoomGameOverInfo(global::Battle.Grpc.SSSyncRoomGameOverInfoReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSyncRoomGameOverInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSSyncRoomGameOverInfo(global::Battle.Grpc.SSSyncRoomGameOverInfoReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSSyncRoomGameOverInfo, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSSyncRoomGameOverInfoAsync(global::Battle.Grpc.SSSyncRoomGameOverInfoReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSyncRoomGameOverInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSSyncRoomGameOverInfoAsync(global::Battle.Grpc.SSSyncRoomGameOverInfoReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSSyncRoomGameOverInfo, null, options, request);
      }

      /// <summary>
      /// The blocking overloads hold the calling thread for the whole round trip, including server
      /// handling time, up to the deadline if one is set.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSBattleStartCostEnergy(global::Battle.Grpc.SSBattleStartCostEnergyReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSBattleStartCostEnergy(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSBattleStartCostEnergy(global::Battle.Grpc.SSBattleStartCostEnergyReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSBattleStartCostEnergy, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSBattleStartCostEnergyAsync(global::Battle.Grpc.SSBattleStartCostEnergyReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSBattleStartCostEnergyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSBattleStartCostEnergyAsync(global::Battle.Grpc.SSBattleStartCostEnergyReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSBattleStartCostEnergy, null, options, request);
      }

      /// <summary>
      /// The async overload returns as soon as the call is started. Errors surface only when the
      /// AsyncUnaryCall is awaited, not at this return.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSBattleRemoveRoom(global::Battle.Grpc.SSBattleRemoveRoomReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSBattleRemoveRoom(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSBattleRemoveRoom(global::Battle.Grpc.SSBattleRemoveRoomReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSBattleRemoveRoom, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSBattleRemoveRoomAsync(global::Battle.Grpc.SSBattleRemoveRoomReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSBattleRemoveRoomAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSBattleRemoveRoomAsync(global::Battle.Grpc.SSBattleRemoveRoomReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSBattleRemoveRoom, null, options, request);
      }

      /// <summary>
      /// Null headers are allowed and are the default; CallOptions then carries no extra metadata.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSOnUserLogin(global::Battle.Grpc.SSOnUserLoginReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSOnUserLogin(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSOnUserLogin(global::Battle.Grpc.SSOnUserLoginReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSOnUserLogin, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSOnUserLoginAsync(global::Battle.Grpc.SSOnUserLoginReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSOnUserLoginAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSOnUserLoginAsync(global::Battle.Grpc.SSOnUserLoginReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSOnUserLogin, null, options, request);
      }

      /// <summary>
      /// Last call pair. Like every method here, it reaches the server only through CallInvoker,
      /// which ClientBase takes from the channel or invoker given to the constructor.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSBattleUpdateItem(global::Battle.Grpc.SSBattleUpdateItemReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSBattleUpdateItem(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSBattleUpdateItem(global::Battle.Grpc.SSBattleUpdateItemReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSBattleUpdateItem, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSBattleUpdateItemAsync(global::Battle.Grpc.SSBattleUpdateItemReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSBattleUpdateItemAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSBattleUpdateItemAsync(global::Battle.Grpc.SSBattleUpdateItemReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSBattleUpdateItem, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override BattleMgrApiClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it needs a copy of the client with changed configuration. It
        // relies on the protected configuration constructor above.
        return new BattleMgrApiClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(BattleMgrApiBase serviceImpl)
    {
      // Builds a definition for servers that accept one. Each AddMethod pairs a descriptor with
      // the instance's handler, and each method-group conversion makes serviceImpl the delegate
      // target, so a null serviceImpl throws NullReferenceException at the first AddMethod.
      // Overridden handlers run; the rest throw Unimplemented when called.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SSRegisterBattle, serviceImpl.SSRegisterBattle)
          .AddMethod(__Method_SSSyncBattleCreateRoom, serviceImpl.SSSyncBattleCreateRoom)
          .AddMethod(__Method_SSSyncBattleStore, serviceImpl.SSSyncBattleStore)
          .AddMethod(__Method_SSSyncRoomInfo, serviceImpl.SSSyncRoomInfo)
          .AddMethod(__Method_SSSyncAllRoomInfo, serviceImpl.SSSyncAllRoomInfo)
          .AddMethod(__Method_SSSyncRoomResultInfo, serviceImpl.SSSyncRoomResultInfo)
          .AddMethod(__Method_SSSyncRoomGameOverInfo, serviceImpl.SSSyncRoomGameOverInfo)
          .AddMethod(__Method_SSBattleStartCostEnergy, serviceImpl.SSBattleStartCostEnergy)
          .AddMethod(__Method_SSBattleRemoveRoom, serviceImpl.SSBattleRemoveRoom)
          .AddMethod(__Method_SSOnUserLogin, serviceImpl.SSOnUserLogin)
          .AddMethod(__Method_SSBattleUpdateItem, serviceImpl.SSBattleUpdateItem).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, BattleMgrApiBase serviceImpl)
    {
      // When serviceImpl is null, null handlers are passed, so the binder receives each method's
      // descriptor with no implementation attached. Otherwise each handler is wrapped as a
      // UnaryServerMethod delegate bound to the instance.
      serviceBinder.AddMethod(__Method_SSRegisterBattle, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSRegisterBattleReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSRegisterBattle));
      serviceBinder.AddMethod(__Method_SSSyncBattleCreateRoom, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSBattleCreateRoomRes, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSSyncBattleCreateRoom));
      serviceBinder.AddMethod(__Method_SSSyncBattleStore, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSSyncBattleStoreReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSSyncBattleStore));
      serviceBinder.AddMethod(__Method_SSSyncRoomInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSSyncRoomInfoReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSSyncRoomInfo));
      serviceBinder.AddMethod(__Method_SSSyncAllRoomInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSSyncAllRoomInfoReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSSyncAllRoomInfo));
      // The delegate's type arguments must match the descriptor's request and response types; here
      // both come from SSSyncRoomResultInfoReq and SSCommonRes.
      serviceBinder.AddMethod(__Method_SSSyncRoomResultInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSSyncRoomResultInfoReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSSyncRoomResultInfo));
      serviceBinder.AddMethod(__Method_SSSyncRoomGameOverInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSSyncRoomGameOverInfoReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSSyncRoomGameOverInfo));
      serviceBinder.AddMethod(__Method_SSBattleStartCostEnergy, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSBattleStartCostEnergyReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSBattleStartCostEnergy));
      serviceBinder.AddMethod(__Method_SSBattleRemoveRoom, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSBattleRemoveRoomReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSBattleRemoveRoom));
      serviceBinder.AddMethod(__Method_SSOnUserLogin, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSOnUserLoginReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSOnUserLogin));
      // These eleven AddMethod calls mirror the other BindService overload in the same order. A
      // method missing from one overload is not served through that binding path.
      serviceBinder.AddMethod(__Method_SSBattleUpdateItem, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSBattleUpdateItemReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSBattleUpdateItem));
    }

  }
}
#endregion
