#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Battle.Grpc {
  public static partial class EquipDB
  {
    static readonly string __ServiceName = "pb.EquipDB";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetEquipListReqDB> __Marshaller_pb_SSGetEquipListReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetEquipListReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetEquipListResDB> __Marshaller_pb_SSGetEquipListResDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetEquipListResDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpdateEquipReqDB> __Marshaller_pb_SSUpdateEquipReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpdateEquipReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpdateEquipResDB> __Marshaller_pb_SSUpdateEquipResDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpdateEquipResDB.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSGetEquipListReqDB, global::Battle.Grpc.SSGetEquipListResDB> __Method_SSGetEquipDBList = new grpc::Method<global::Battle.Grpc.SSGetEquipListReqDB, global::Battle.Grpc.SSGetEquipListResDB>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSGetEquipDBList",
        __Marshaller_pb_SSGetEquipListReqDB,
        __Marshaller_pb_SSGetEquipListResDB);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSUpdateEquipReqDB, global::Battle.Grpc.SSUpdateEquipResDB> __Method_SSUpdateEquip = new grpc::Method<global::Battle.Grpc.SSUpdateEquipReqDB, global::Battle.Grpc.SSUpdateEquipResDB>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSUpdateEquip",
        __Marshaller_pb_SSUpdateEquipReqDB,
        __Marshaller_pb_SSUpdateEquipResDB);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.Services[11]; }
    }

    /// <summary>Base class for server-side implementations of EquipDB</summary>
    [grpc::BindServiceMethod(typeof(EquipDB), "BindService")]
    public abstract partial class EquipDBBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSGetEquipListResDB> SSGetEquipDBList(global::Battle.Grpc.SSGetEquipListReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSUpdateEquipResDB> SSUpdateEquip(global::Battle.Grpc.SSUpdateEquipReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for EquipDB</summary>
    public partial class EquipDBClient : grpc::ClientBase<EquipDBClient>
    {
      /// <summary>Creates a new client for EquipDB</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public EquipDBClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for EquipDB that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public EquipDBClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected EquipDBClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected EquipDBClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetEquipListResDB SSGetEquipDBList(global::Battle.Grpc.SSGetEquipListReqDB request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetEquipDBList(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetEquipListResDB SSGetEquipDBList(global::Battle.Grpc.SSGetEquipListReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSGetEquipDBList, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetEquipListResDB> SSGetEquipDBListAsync(global::Battle.Grpc.SSGetEquipListReqDB request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetEquipDBListAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetEquipListResDB> SSGetEquipDBListAsync(global::Battle.Grpc.SSGetEquipListReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSGetEquipDBList, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSUpdateEquipResDB SSUpdateEquip(global::Battle.Grpc.SSUpdateEquipReqDB request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdateEquip(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSUpdateEquipResDB SSUpdateEquip(global::Battle.Grpc.SSUpdateEquipReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSUpdateEquip, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSUpdateEquipResDB> SSUpdateEquipAsync(global::Battle.Grpc.SSUpdateEquipReqDB request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdateEquipAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSUpdateEquipResDB> SSUpdateEquipAsync(global::Battle.Grpc.SSUpdateEquipReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSUpdateEquip, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override EquipDBClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new EquipDBClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(EquipDBBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SSGetEquipDBList, serviceImpl.SSGetEquipDBList)
          .AddMethod(__Method_SSUpdateEquip, serviceImpl.SSUpdateEquip).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, EquipDBBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_SSGetEquipDBList, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSGetEquipListReqDB, global::Battle.Grpc.SSGetEquipListResDB>(serviceImpl.SSGetEquipDBList));
      serviceBinder.AddMethod(__Method_SSUpdateEquip, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSUpdateEquipReqDB, global::Battle.Grpc.SSUpdateEquipResDB>(serviceImpl.SSUpdateEquip));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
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
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

  }
}
#endregion
