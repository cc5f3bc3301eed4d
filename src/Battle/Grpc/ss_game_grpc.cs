#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Battle.Grpc {
  /// <summary>
  /// 装备接口
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
  public static class EquipApi
  {
    /// <summary>
    /// The full name with its proto package prefix forms the call path together with each method
    /// name; both sides must agree on it exactly, or calls fail as unimplemented.
    /// </summary>
    static readonly string __ServiceName = "pb.EquipApi";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // IBufferMessage types can write straight into the transport's buffer writer, so no
      // intermediate byte array is allocated; the length must be set before writing so the context
      // can size the frame.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete must follow WriteTo exactly once; returning here keeps the byte-array path
        // below from completing the context a second time.
        context.Complete();
        return;
      }
      // Messages without the buffer interface are serialized to a fresh byte array and handed over
      // in one piece, which costs an extra copy per call.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// Computed once per message type T by the static initializer, so the reflection check is not
      /// repeated on every deserialization.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // The cached flag picks the parse path per type: buffer-capable messages parse from the
      // read-only sequence without copying, others need the payload copied into a new array.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// One marshaller per message type; each pairs the shared serializer with that type's own
    /// parser, so the parser must match the declared request or response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetEquipListReq> __Marshaller_pb_SSGetEquipListReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetEquipListReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetEquipListRes> __Marshaller_pb_SSGetEquipListRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetEquipListRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSAddEquipReq> __Marshaller_pb_SSAddEquipReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSAddEquipReq.Parser));
    /// <summary>
    /// SSCommonRes is shared by both add and remove, so one marshaller instance serves both
    /// methods.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCommonRes> __Marshaller_pb_SSCommonRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCommonRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSDelEquipReq> __Marshaller_pb_SSDelEquipReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSDelEquipReq.Parser));

    /// <summary>
    /// The method name string is part of the call path; renaming it here without the peer changing
    /// too breaks the call on the wire.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSGetEquipListReq, global::Battle.Grpc.SSGetEquipListRes> __Method_SSGetEquipList = new grpc::Method<global::Battle.Grpc.SSGetEquipListReq, global::Battle.Grpc.SSGetEquipListRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSGetEquipList",
        __Marshaller_pb_SSGetEquipListReq,
        __Marshaller_pb_SSGetEquipListRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSAddEquipReq, global::Battle.Grpc.SSCommonRes> __Method_SSAddEquip = new grpc::Method<global::Battle.Grpc.SSAddEquipReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSAddEquip",
        __Marshaller_pb_SSAddEquipReq,
        __Marshaller_pb_SSCommonRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSDelEquipReq, global::Battle.Grpc.SSCommonRes> __Method_SSDelEquip = new grpc::Method<global::Battle.Grpc.SSDelEquipReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSDelEquip",
        __Marshaller_pb_SSDelEquipReq,
        __Marshaller_pb_SSCommonRes);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // The index picks this service by its position among the services declared in the proto
      // file; adding, removing or reordering services there shifts it, so regenerate rather than
      // edit by hand.
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.Services[12]; }
    }

    /// <summary>Base class for server-side implementations of EquipApi</summary>
    [grpc::BindServiceMethod(typeof(EquipApi), "BindService")]
    public abstract class EquipApiBase
    {
      /// <summary>
      // 获取装备列表
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSGetEquipListRes> SSGetEquipList(global::Battle.Grpc.SSGetEquipListReq request, grpc::ServerCallContext context)
      {
        // Any handler not overridden by a subclass answers with status Unimplemented rather than
        // failing silently, so a partially implemented service is visible to callers.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      // 添加装备
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSAddEquip(global::Battle.Grpc.SSAddEquipReq request, grpc::ServerCallContext context)
      {
        // The default throws Unimplemented; override this to support adding equipment.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      // 删除装备
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSDelEquip(global::Battle.Grpc.SSDelEquipReq request, grpc::ServerCallContext context)
      {
        // The default throws Unimplemented; override this to support removing equipment.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for EquipApi</summary>
    public class EquipApiClient : grpc::ClientBase<EquipApiClient>
    {
      /// <summary>Creates a new client for EquipApi</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public EquipApiClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for EquipApi that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public EquipApiClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected EquipApiClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected EquipApiClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      // 获取装备列表
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetEquipListRes SSGetEquipList(global::Battle.Grpc.SSGetEquipListReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // This overload only packs headers, deadline and token into CallOptions; it has no
        // behaviour of its own, so any change belongs in the CallOptions overload.
        return SSGetEquipList(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      // 获取装备列表
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetEquipListRes SSGetEquipList(global::Battle.Grpc.SSGetEquipListReq request, grpc::CallOptions options)
      {
        // This blocks the calling thread until the response arrives or the deadline or token ends
        // the call. On failure it throws RpcException rather than returning null. Avoid it on
        // Unity's main thread.
        return CallInvoker.BlockingUnaryCall(__Method_SSGetEquipList, null, options, request);
      }
      /// <summary>
      // 获取装备列表
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetEquipListRes> SSGetEquipListAsync(global::Battle.Grpc.SSGetEquipListReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetEquipListAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      // 获取装备列表
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetEquipListRes> SSGetEquipListAsync(global::Battle.Grpc.SSGetEquipListReq request, grpc::CallOptions options)
      {
        // This returns at once; await the returned call for the response. An error status surfaces
        // as RpcException when the result is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_SSGetEquipList, null, options, request);
      }
      /// <summary>
      // 添加装备
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSAddEquip(global::Battle.Grpc.SSAddEquipReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSAddEquip(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      // 添加装备
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSAddEquip(global::Battle.Grpc.SSAddEquipReq request, grpc::CallOptions options)
      {
        // This blocks until the server replies; a non-OK status is thrown as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_SSAddEquip, null, options, request);
      }
      /// <summary>
      // 添加装备
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSAddEquipAsync(global::Battle.Grpc.SSAddEquipReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSAddEquipAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      // 添加装备
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSAddEquipAsync(global::Battle.Grpc.SSAddEquipReq request, grpc::CallOptions options)
      {
        // The awaited result raises RpcException if the server fails the call or it passes its
        // deadline.
        return CallInvoker.AsyncUnaryCall(__Method_SSAddEquip, null, options, request);
      }
      /// <summary>
      // 删除装备
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSDelEquip(global::Battle.Grpc.SSDelEquipReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSDelEquip(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      // 删除装备
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSDelEquip(global::Battle.Grpc.SSDelEquipReq request, grpc::CallOptions options)
      {
        // This blocks until the server replies; a non-OK status is thrown as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_SSDelEquip, null, options, request);
      }
      /// <summary>
      // 删除装备
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSDelEquipAsync(global::Battle.Grpc.SSDelEquipReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSDelEquipAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      // 删除装备
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSDelEquipAsync(global::Battle.Grpc.SSDelEquipReq request, grpc::CallOptions options)
      {
        // The awaited result raises RpcException if the server fails the call or it passes its
        // deadline.
        return CallInvoker.AsyncUnaryCall(__Method_SSDelEquip, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override EquipApiClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase uses this to build configured copies such as WithHost, so every subclass must
        // return its own type from here.
        return new EquipApiClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(EquipApiBase serviceImpl)
    {
      // All three handlers are bound eagerly through the method group, so a null serviceImpl
      // throws here; use the binder overload below for the null case.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SSGetEquipList, serviceImpl.SSGetEquipList)
          .AddMethod(__Method_SSAddEquip, serviceImpl.SSAddEquip)
          .AddMethod(__Method_SSDelEquip, serviceImpl.SSDelEquip).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, EquipApiBase serviceImpl)
    {
      // A null serviceImpl registers the method with no handler, which lets a binder collect
      // method descriptors without a working implementation.
      serviceBinder.AddMethod(__Method_SSGetEquipList, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSGetEquipListReq, global::Battle.Grpc.SSGetEquipListRes>(serviceImpl.SSGetEquipList));
      serviceBinder.AddMethod(__Method_SSAddEquip, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSAddEquipReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSAddEquip));
      serviceBinder.AddMethod(__Method_SSDelEquip, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSDelEquipReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSDelEquip));
    }

  }
  /// <summary>
  /// 通用物品相关
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
  public static class ConsumerApi
  {
    /// <summary>
    /// Must match the package-qualified service name the server registers, or every call to this
    /// service fails to route.
    /// </summary>
    static readonly string __ServiceName = "pb.ConsumerApi";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSSyncUserEventReq> __Marshaller_pb_SSSyncUserEventReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSSyncUserEventReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSSyncUserEventRes> __Marshaller_pb_SSSyncUserEventRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSSyncUserEventRes.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSSyncUserEventReq, global::Battle.Grpc.SSSyncUserEventRes> __Method_SSSyncUserEvent = new grpc::Method<global::Battle.Grpc.SSSyncUserEventReq, global::Battle.Grpc.SSSyncUserEventRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSSyncUserEvent",
        __Marshaller_pb_SSSyncUserEventReq,
        __Marshaller_pb_SSSyncUserEventRes);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Same positional rule as in EquipApi: this index must match the service's order in the
      // proto file, one past EquipApi's.
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.Services[13]; }
    }

    /// <summary>Base class for server-side implementations of ConsumerApi</summary>
    [grpc::BindServiceMethod(typeof(ConsumerApi), "BindService")]
    public abstract class ConsumerApiBase
    {
      /// <summary>
      // 同步玩家事件
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSSyncUserEventRes> SSSyncUserEvent(global::Battle.Grpc.SSSyncUserEventReq request, grpc::ServerCallContext context)
      {
        // The default throws Unimplemented; override this to accept synced player events.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for ConsumerApi</summary>
    public class ConsumerApiClient : grpc::ClientBase<ConsumerApiClient>
    {
      /// <summary>Creates a new client for ConsumerApi</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public ConsumerApiClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for ConsumerApi that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public ConsumerApiClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected ConsumerApiClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected ConsumerApiClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      // 同步玩家事件
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSSyncUserEventRes SSSyncUserEvent(global::Battle.Grpc.SSSyncUserEventReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSyncUserEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      // 同步玩家事件
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSSyncUserEventRes SSSyncUserEvent(global::Battle.Grpc.SSSyncUserEventReq request, grpc::CallOptions options)
      {
        // This blocks the calling thread for the whole round trip; prefer the async form on
        // Unity's main thread.
        return CallInvoker.BlockingUnaryCall(__Method_SSSyncUserEvent, null, options, request);
      }
      /// <summary>
      // 同步玩家事件
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSSyncUserEventRes> SSSyncUserEventAsync(global::Battle.Grpc.SSSyncUserEventReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSyncUserEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      // 同步玩家事件
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSSyncUserEventRes> SSSyncUserEventAsync(global::Battle.Grpc.SSSyncUserEventReq request, grpc::CallOptions options)
      {
        // This returns without waiting; errors appear only when the returned call is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_SSSyncUserEvent, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override ConsumerApiClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a copy of the client with new configuration; it
        // must construct this same client type.
        return new ConsumerApiClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(ConsumerApiBase serviceImpl)
    {
      // This needs a non-null implementation, because the method group is taken from serviceImpl
      // when the definition is built.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SSSyncUserEvent, serviceImpl.SSSyncUserEvent).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, ConsumerApiBase serviceImpl)
    {
      // Passing null binds the method without a handler, so a binder can learn the method
      // signature alone.
      serviceBinder.AddMethod(__Method_SSSyncUserEvent, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSSyncUserEventReq, global::Battle.Grpc.SSSyncUserEventRes>(serviceImpl.SSSyncUserEvent));
    }

  }
}
#endregion
