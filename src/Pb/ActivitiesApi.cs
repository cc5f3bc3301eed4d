#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Pb {
  /// <summary>
  ///   活动相关
  /// </summary>
  public static partial class ActivitiesApi
  {
    static readonly string __ServiceName = "pb.ActivitiesApi";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Pb.SSRecordLoginActivityReq> __Marshaller_pb_SSRecordLoginActivityReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Pb.SSRecordLoginActivityReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Pb.SSRecordLoginActivityRes> __Marshaller_pb_SSRecordLoginActivityRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Pb.SSRecordLoginActivityRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Pb.SSRecordTokenProgressReq> __Marshaller_pb_SSRecordTokenProgressReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Pb.SSRecordTokenProgressReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Pb.SSRecordTokenProgressRes> __Marshaller_pb_SSRecordTokenProgressRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Pb.SSRecordTokenProgressRes.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Pb.SSRecordLoginActivityReq, global::Pb.SSRecordLoginActivityRes> __Method_SSRecordLoginActivity = new grpc::Method<global::Pb.SSRecordLoginActivityReq, global::Pb.SSRecordLoginActivityRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSRecordLoginActivity",
        __Marshaller_pb_SSRecordLoginActivityReq,
        __Marshaller_pb_SSRecordLoginActivityRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Pb.SSRecordTokenProgressReq, global::Pb.SSRecordTokenProgressRes> __Method_SSRecordTokenProgress = new grpc::Method<global::Pb.SSRecordTokenProgressReq, global::Pb.SSRecordTokenProgressRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSRecordTokenProgress",
        __Marshaller_pb_SSRecordTokenProgressReq,
        __Marshaller_pb_SSRecordTokenProgressRes);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Pb.SsActivitiesReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of ActivitiesApi</summary>
    [grpc::BindServiceMethod(typeof(ActivitiesApi), "BindService")]
    public abstract partial class ActivitiesApiBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Pb.SSRecordLoginActivityRes> SSRecordLoginActivity(global::Pb.SSRecordLoginActivityReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Pb.SSRecordTokenProgressRes> SSRecordTokenProgress(global::Pb.SSRecordTokenProgressReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for ActivitiesApi</summary>
    public partial class ActivitiesApiClient : grpc::ClientBase<ActivitiesApiClient>
    {
      /// <summary>Creates a new client for ActivitiesApi</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public ActivitiesApiClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for ActivitiesApi that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public ActivitiesApiClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected ActivitiesApiClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected ActivitiesApiClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Pb.SSRecordLoginActivityRes SSRecordLoginActivity(global::Pb.SSRecordLoginActivityReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSRecordLoginActivity(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Pb.SSRecordLoginActivityRes SSRecordLoginActivity(global::Pb.SSRecordLoginActivityReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSRecordLoginActivity, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Pb.SSRecordLoginActivityRes> SSRecordLoginActivityAsync(global::Pb.SSRecordLoginActivityReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSRecordLoginActivityAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Pb.SSRecordLoginActivityRes> SSRecordLoginActivityAsync(global::Pb.SSRecordLoginActivityReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSRecordLoginActivity, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Pb.SSRecordTokenProgressRes SSRecordTokenProgress(global::Pb.SSRecordTokenProgressReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSRecordTokenProgress(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Pb.SSRecordTokenProgressRes SSRecordTokenProgress(global::Pb.SSRecordTokenProgressReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSRecordTokenProgress, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Pb.SSRecordTokenProgressRes> SSRecordTokenProgressAsync(global::Pb.SSRecordTokenProgressReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSRecordTokenProgressAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Pb.SSRecordTokenProgressRes> SSRecordTokenProgressAsync(global::Pb.SSRecordTokenProgressReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSRecordTokenProgress, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override ActivitiesApiClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new ActivitiesApiClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(ActivitiesApiBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SSRecordLoginActivity, serviceImpl.SSRecordLoginActivity)
          .AddMethod(__Method_SSRecordTokenProgress, serviceImpl.SSRecordTokenProgress).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, ActivitiesApiBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_SSRecordLoginActivity, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Pb.SSRecordLoginActivityReq, global::Pb.SSRecordLoginActivityRes>(serviceImpl.SSRecordLoginActivity));
      serviceBinder.AddMethod(__Method_SSRecordTokenProgress, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Pb.SSRecordTokenProgressReq, global::Pb.SSRecordTokenProgressRes>(serviceImpl.SSRecordTokenProgress));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    private static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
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
    private static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    private static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

  }
}
#endregion
