#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Battle.Grpc {
  public static class CollectionsDB
  {
    static readonly string __ServiceName = "pb.CollectionsDB";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetCollectionsReq> __Marshaller_pb_SSGetCollectionsReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetCollectionsReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetCollectionsRes> __Marshaller_pb_SSGetCollectionsRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetCollectionsRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpdateCollectionsReq> __Marshaller_pb_SSUpdateCollectionsReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpdateCollectionsReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCommonRes> __Marshaller_pb_SSCommonRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCommonRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpdateWeaponSkinRedDotReqDB> __Marshaller_pb_SSUpdateWeaponSkinRedDotReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpdateWeaponSkinRedDotReqDB.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSGetCollectionsReq, global::Battle.Grpc.SSGetCollectionsRes> __Method_SSGetCollectionsDB = new grpc::Method<global::Battle.Grpc.SSGetCollectionsReq, global::Battle.Grpc.SSGetCollectionsRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSGetCollectionsDB",
        __Marshaller_pb_SSGetCollectionsReq,
        __Marshaller_pb_SSGetCollectionsRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSUpdateCollectionsReq, global::Battle.Grpc.SSCommonRes> __Method_SSUpdateCollectionsDB = new grpc::Method<global::Battle.Grpc.SSUpdateCollectionsReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSUpdateCollectionsDB",
        __Marshaller_pb_SSUpdateCollectionsReq,
        __Marshaller_pb_SSCommonRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSUpdateWeaponSkinRedDotReqDB, global::Battle.Grpc.SSCommonRes> __Method_SSUpdateWeaponSkinRedDotDB = new grpc::Method<global::Battle.Grpc.SSUpdateWeaponSkinRedDotReqDB, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSUpdateWeaponSkinRedDotDB",
        __Marshaller_pb_SSUpdateWeaponSkinRedDotReqDB,
        __Marshaller_pb_SSCommonRes);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.Services[17]; }
    }

    /// <summary>Base class for server-side implementations of CollectionsDB</summary>
    [grpc::BindServiceMethod(typeof(CollectionsDB), "BindService")]
    public abstract class CollectionsDBBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSGetCollectionsRes> SSGetCollectionsDB(global::Battle.Grpc.SSGetCollectionsReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSUpdateCollectionsDB(global::Battle.Grpc.SSUpdateCollectionsReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSUpdateWeaponSkinRedDotDB(global::Battle.Grpc.SSUpdateWeaponSkinRedDotReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for CollectionsDB</summary>
    public class CollectionsDBClient : grpc::ClientBase<CollectionsDBClient>
    {
      /// <summary>Creates a new client for CollectionsDB</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public CollectionsDBClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for CollectionsDB that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public CollectionsDBClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected CollectionsDBClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected CollectionsDBClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetCollectionsRes SSGetCollectionsDB(global::Battle.Grpc.SSGetCollectionsReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetCollectionsDB(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetCollectionsRes SSGetCollectionsDB(global::Battle.Grpc.SSGetCollectionsReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSGetCollectionsDB, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetCollectionsRes> SSGetCollectionsDBAsync(global::Battle.Grpc.SSGetCollectionsReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetCollectionsDBAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetCollectionsRes> SSGetCollectionsDBAsync(global::Battle.Grpc.SSGetCollectionsReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSGetCollectionsDB, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSUpdateCollectionsDB(global::Battle.Grpc.SSUpdateCollectionsReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdateCollectionsDB(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSUpdateCollectionsDB(global::Battle.Grpc.SSUpdateCollectionsReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSUpdateCollectionsDB, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSUpdateCollectionsDBAsync(global::Battle.Grpc.SSUpdateCollectionsReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdateCollectionsDBAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSUpdateCollectionsDBAsync(global::Battle.Grpc.SSUpdateCollectionsReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSUpdateCollectionsDB, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSUpdateWeaponSkinRedDotDB(global::Battle.Grpc.SSUpdateWeaponSkinRedDotReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdateWeaponSkinRedDotDB(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSUpdateWeaponSkinRedDotDB(global::Battle.Grpc.SSUpdateWeaponSkinRedDotReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSUpdateWeaponSkinRedDotDB, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSUpdateWeaponSkinRedDotDBAsync(global::Battle.Grpc.SSUpdateWeaponSkinRedDotReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdateWeaponSkinRedDotDBAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSUpdateWeaponSkinRedDotDBAsync(global::Battle.Grpc.SSUpdateWeaponSkinRedDotReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSUpdateWeaponSkinRedDotDB, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override CollectionsDBClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new CollectionsDBClient(configuration);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_MESSAGE_BUFFER_SERIALIZATION
      if (message is global::Google.Protobuf.IBufferMessage)
      {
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
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_MESSAGE_BUFFER_DESERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(CollectionsDBBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SSGetCollectionsDB, serviceImpl.SSGetCollectionsDB)
          .AddMethod(__Method_SSUpdateCollectionsDB, serviceImpl.SSUpdateCollectionsDB)
          .AddMethod(__Method_SSUpdateWeaponSkinRedDotDB, serviceImpl.SSUpdateWeaponSkinRedDotDB).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, CollectionsDBBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_SSGetCollectionsDB, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSGetCollectionsReq, global::Battle.Grpc.SSGetCollectionsRes>(serviceImpl.SSGetCollectionsDB));
      serviceBinder.AddMethod(__Method_SSUpdateCollectionsDB, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSUpdateCollectionsReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSUpdateCollectionsDB));
      serviceBinder.AddMethod(__Method_SSUpdateWeaponSkinRedDotDB, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSUpdateWeaponSkinRedDotReqDB, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSUpdateWeaponSkinRedDotDB));
    }

  }
}
#endregion
