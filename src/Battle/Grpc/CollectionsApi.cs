#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Battle.Grpc {
  /// <summary>
  ///通用接口
  /// </summary>
  public static partial class CollectionsApi
  {
    static readonly string __ServiceName = "pb.CollectionsApi";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetCollectionsReq> __Marshaller_pb_SSGetCollectionsReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetCollectionsReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetCollectionsRes> __Marshaller_pb_SSGetCollectionsRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetCollectionsRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSAddWeaponSkinReq> __Marshaller_pb_SSAddWeaponSkinReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSAddWeaponSkinReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCommonRes> __Marshaller_pb_SSCommonRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCommonRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetBattleCollectionsReq> __Marshaller_pb_SSGetBattleCollectionsReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetBattleCollectionsReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetBattleCollectionsRes> __Marshaller_pb_SSGetBattleCollectionsRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetBattleCollectionsRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpdateBattleCollectionsReq> __Marshaller_pb_SSUpdateBattleCollectionsReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpdateBattleCollectionsReq.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSGetCollectionsReq, global::Battle.Grpc.SSGetCollectionsRes> __Method_SSGetCollections = new grpc::Method<global::Battle.Grpc.SSGetCollectionsReq, global::Battle.Grpc.SSGetCollectionsRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSGetCollections",
        __Marshaller_pb_SSGetCollectionsReq,
        __Marshaller_pb_SSGetCollectionsRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSAddWeaponSkinReq, global::Battle.Grpc.SSCommonRes> __Method_SSAddWeaponSkin = new grpc::Method<global::Battle.Grpc.SSAddWeaponSkinReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSAddWeaponSkin",
        __Marshaller_pb_SSAddWeaponSkinReq,
        __Marshaller_pb_SSCommonRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSGetBattleCollectionsReq, global::Battle.Grpc.SSGetBattleCollectionsRes> __Method_SSGetBattleCollections = new grpc::Method<global::Battle.Grpc.SSGetBattleCollectionsReq, global::Battle.Grpc.SSGetBattleCollectionsRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSGetBattleCollections",
        __Marshaller_pb_SSGetBattleCollectionsReq,
        __Marshaller_pb_SSGetBattleCollectionsRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSUpdateBattleCollectionsReq, global::Battle.Grpc.SSCommonRes> __Method_SSUpdatetBattleCollections = new grpc::Method<global::Battle.Grpc.SSUpdateBattleCollectionsReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSUpdatetBattleCollections",
        __Marshaller_pb_SSUpdateBattleCollectionsReq,
        __Marshaller_pb_SSCommonRes);

    /// <summary>Service descriptor</summary>
    public static pbr::ServiceDescriptor Descriptor {
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.Services[18]; }
    }

    /// <summary>Base class for server-side implementations of CollectionsApi</summary>
    [grpc::BindServiceMethod(typeof(CollectionsApi), "BindService")]
    public abstract partial class CollectionsApiBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSGetCollectionsRes> SSGetCollections(global::Battle.Grpc.SSGetCollectionsReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///weaponSkin
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSAddWeaponSkin(global::Battle.Grpc.SSAddWeaponSkinReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///BattleAccessories
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSGetBattleCollectionsRes> SSGetBattleCollections(global::Battle.Grpc.SSGetBattleCollectionsReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSUpdatetBattleCollections(global::Battle.Grpc.SSUpdateBattleCollectionsReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for CollectionsApi</summary>
    public partial class CollectionsApiClient : grpc::ClientBase<CollectionsApiClient>
    {
      /// <summary>Creates a new client for CollectionsApi</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public CollectionsApiClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for CollectionsApi that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public CollectionsApiClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected CollectionsApiClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected CollectionsApiClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetCollectionsRes SSGetCollections(global::Battle.Grpc.SSGetCollectionsReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetCollections(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetCollectionsRes SSGetCollections(global::Battle.Grpc.SSGetCollectionsReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSGetCollections, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetCollectionsRes> SSGetCollectionsAsync(global::Battle.Grpc.SSGetCollectionsReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetCollectionsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetCollectionsRes> SSGetCollectionsAsync(global::Battle.Grpc.SSGetCollectionsReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSGetCollections, null, options, request);
      }

      /// <summary>
      ///weaponSkin
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSAddWeaponSkin(global::Battle.Grpc.SSAddWeaponSkinReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSAddWeaponSkin(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///weaponSkin
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSAddWeaponSkin(global::Battle.Grpc.SSAddWeaponSkinReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSAddWeaponSkin, null, options, request);
      }
      /// <summary>
      ///weaponSkin
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSAddWeaponSkinAsync(global::Battle.Grpc.SSAddWeaponSkinReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSAddWeaponSkinAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///weaponSkin
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSAddWeaponSkinAsync(global::Battle.Grpc.SSAddWeaponSkinReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSAddWeaponSkin, null, options, request);
      }

      /// <summary>
      ///BattleAccessories
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetBattleCollectionsRes SSGetBattleCollections(global::Battle.Grpc.SSGetBattleCollectionsReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetBattleCollections(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///BattleAccessories
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetBattleCollectionsRes SSGetBattleCollections(global::Battle.Grpc.SSGetBattleCollectionsReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSGetBattleCollections, null, options, request);
      }
      /// <summary>
      ///BattleAccessories
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetBattleCollectionsRes> SSGetBattleCollectionsAsync(global::Battle.Grpc.SSGetBattleCollectionsReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetBattleCollectionsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///BattleAccessories
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetBattleCollectionsRes> SSGetBattleCollectionsAsync(global::Battle.Grpc.SSGetBattleCollectionsReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSGetBattleCollections, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSUpdatetBattleCollections(global::Battle.Grpc.SSUpdateBattleCollectionsReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdatetBattleCollections(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSUpdatetBattleCollections(global::Battle.Grpc.SSUpdateBattleCollectionsReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSUpdatetBattleCollections, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSUpdatetBattleCollectionsAsync(global::Battle.Grpc.SSUpdateBattleCollectionsReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdatetBattleCollectionsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSUpdatetBattleCollectionsAsync(global::Battle.Grpc.SSUpdateBattleCollectionsReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSUpdatetBattleCollections, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override CollectionsApiClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new CollectionsApiClient(configuration);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context) {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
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
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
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
    public static grpc::ServerServiceDefinition BindService(CollectionsApiBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SSGetCollections, serviceImpl.SSGetCollections)
          .AddMethod(__Method_SSAddWeaponSkin, serviceImpl.SSAddWeaponSkin)
          .AddMethod(__Method_SSGetBattleCollections, serviceImpl.SSGetBattleCollections)
          .AddMethod(__Method_SSUpdatetBattleCollections, serviceImpl.SSUpdatetBattleCollections).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, CollectionsApiBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_SSGetCollections, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSGetCollectionsReq, global::Battle.Grpc.SSGetCollectionsRes>(serviceImpl.SSGetCollections));
      serviceBinder.AddMethod(__Method_SSAddWeaponSkin, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSAddWeaponSkinReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSAddWeaponSkin));
      serviceBinder.AddMethod(__Method_SSGetBattleCollections, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSGetBattleCollectionsReq, global::Battle.Grpc.SSGetBattleCollectionsRes>(serviceImpl.SSGetBattleCollections));
      serviceBinder.AddMethod(__Method_SSUpdatetBattleCollections, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSUpdateBattleCollectionsReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSUpdatetBattleCollections));
    }

  }
}
#endregion
