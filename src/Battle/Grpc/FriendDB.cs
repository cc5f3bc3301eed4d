#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Battle.Grpc {
  /// <summary>
  /// 服务与服务之间rpc接口（FriendDB）
  /// </summary>
  public static partial class FriendDB
  {
    static readonly string __ServiceName = "pb.FriendDB";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetFriendListReqDB> __Marshaller_pb_SSGetFriendListReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetFriendListReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetFriendListResDB> __Marshaller_pb_SSGetFriendListResDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetFriendListResDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpdateFriendReqDB> __Marshaller_pb_SSUpdateFriendReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpdateFriendReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpdateFriendResDB> __Marshaller_pb_SSUpdateFriendResDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpdateFriendResDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSReferFriendsReqDB> __Marshaller_pb_SSReferFriendsReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSReferFriendsReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSReferFriendsResDB> __Marshaller_pb_SSReferFriendsResDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSReferFriendsResDB.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSGetFriendListReqDB, global::Battle.Grpc.SSGetFriendListResDB> __Method_SSGetFriendListDB = new grpc::Method<global::Battle.Grpc.SSGetFriendListReqDB, global::Battle.Grpc.SSGetFriendListResDB>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSGetFriendListDB",
        __Marshaller_pb_SSGetFriendListReqDB,
        __Marshaller_pb_SSGetFriendListResDB);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSUpdateFriendReqDB, global::Battle.Grpc.SSUpdateFriendResDB> __Method_SSUpdateFriendDB = new grpc::Method<global::Battle.Grpc.SSUpdateFriendReqDB, global::Battle.Grpc.SSUpdateFriendResDB>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSUpdateFriendDB",
        __Marshaller_pb_SSUpdateFriendReqDB,
        __Marshaller_pb_SSUpdateFriendResDB);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSReferFriendsReqDB, global::Battle.Grpc.SSReferFriendsResDB> __Method_SSReferFriendsDB = new grpc::Method<global::Battle.Grpc.SSReferFriendsReqDB, global::Battle.Grpc.SSReferFriendsResDB>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSReferFriendsDB",
        __Marshaller_pb_SSReferFriendsReqDB,
        __Marshaller_pb_SSReferFriendsResDB);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.Services[14]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context) {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (message is global::Google.Protobuf.IBufferMessage) {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      #endif
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T> {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage) {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>Base class for server-side implementations of FriendDB</summary>
    [grpc::BindServiceMethod(typeof(FriendDB), "BindService")]
    public abstract partial class FriendDBBase
    {
      /// <summary>
      /// 请求好友列表
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSGetFriendListResDB> SSGetFriendListDB(global::Battle.Grpc.SSGetFriendListReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 更新好友
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSUpdateFriendResDB> SSUpdateFriendDB(global::Battle.Grpc.SSUpdateFriendReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 推荐好友
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSReferFriendsResDB> SSReferFriendsDB(global::Battle.Grpc.SSReferFriendsReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for FriendDB</summary>
    public partial class FriendDBClient : grpc::ClientBase<FriendDBClient>
    {
      /// <summary>Creates a new client for FriendDB</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public FriendDBClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for FriendDB that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public FriendDBClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected FriendDBClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected FriendDBClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// 请求好友列表
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetFriendListResDB SSGetFriendListDB(global::Battle.Grpc.SSGetFriendListReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetFriendListDB(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 请求好友列表
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetFriendListResDB SSGetFriendListDB(global::Battle.Grpc.SSGetFriendListReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSGetFriendListDB, null, options, request);
      }
      /// <summary>
      /// 请求好友列表
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetFriendListResDB> SSGetFriendListDBAsync(global::Battle.Grpc.SSGetFriendListReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetFriendListDBAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 请求好友列表
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetFriendListResDB> SSGetFriendListDBAsync(global::Battle.Grpc.SSGetFriendListReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSGetFriendListDB, null, options, request);
      }
      /// <summary>
      /// 更新好友
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSUpdateFriendResDB SSUpdateFriendDB(global::Battle.Grpc.SSUpdateFriendReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdateFriendDB(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 更新好友
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSUpdateFriendResDB SSUpdateFriendDB(global::Battle.Grpc.SSUpdateFriendReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSUpdateFriendDB, null, options, request);
      }
      /// <summary>
      /// 更新好友
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSUpdateFriendResDB> SSUpdateFriendDBAsync(global::Battle.Grpc.SSUpdateFriendReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdateFriendDBAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 更新好友
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSUpdateFriendResDB> SSUpdateFriendDBAsync(global::Battle.Grpc.SSUpdateFriendReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSUpdateFriendDB, null, options, request);
      }
      /// <summary>
      /// 推荐好友
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSReferFriendsResDB SSReferFriendsDB(global::Battle.Grpc.SSReferFriendsReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSReferFriendsDB(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 推荐好友
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSReferFriendsResDB SSReferFriendsDB(global::Battle.Grpc.SSReferFriendsReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSReferFriendsDB, null, options, request);
      }
      /// <summary>
      /// 推荐好友
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSReferFriendsResDB> SSReferFriendsDBAsync(global::Battle.Grpc.SSReferFriendsReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSReferFriendsDBAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 推荐好友
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSReferFriendsResDB> SSReferFriendsDBAsync(global::Battle.Grpc.SSReferFriendsReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSReferFriendsDB, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override FriendDBClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new FriendDBClient(configuration);
      }
    }

    /// <summary>Builds a service definition that a server can register.</summary>
    /// <param name="serviceImpl">The implementation of the server-side handlers.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(FriendDBBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SSGetFriendListDB, serviceImpl.SSGetFriendListDB)
          .AddMethod(__Method_SSUpdateFriendDB, serviceImpl.SSUpdateFriendDB)
          .AddMethod(__Method_SSReferFriendsDB, serviceImpl.SSReferFriendsDB).Build();
    }

    /// <summary>Registers the server-side handlers with a service binder.</summary>
    /// <param name="serviceBinder">The binder that receives the method handlers.</param>
    /// <param name="serviceImpl">The implementation of the server-side handlers.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, FriendDBBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_SSGetFriendListDB, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSGetFriendListReqDB, global::Battle.Grpc.SSGetFriendListResDB>(serviceImpl.SSGetFriendListDB));
      serviceBinder.AddMethod(__Method_SSUpdateFriendDB, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSUpdateFriendReqDB, global::Battle.Grpc.SSUpdateFriendResDB>(serviceImpl.SSUpdateFriendDB));
      serviceBinder.AddMethod(__Method_SSReferFriendsDB, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSReferFriendsReqDB, global::Battle.Grpc.SSReferFriendsResDB>(serviceImpl.SSReferFriendsDB));
    }

  }
}
#endregion
