/*
 * Defines the plumbing for a unary gRPC service, pb.MailApi, with three calls: get a mail list,
 * add a mail, delete a mail. Each call has one static Method descriptor that pairs the service and
 * call names with marshallers built from two shared helpers, which turn protobuf messages into
 * payload bytes and back. Servers subclass MailApiBase, override the handlers and register them
 * through BindService. Clients wrap a channel or CallInvoker and send through the same
 * descriptors, either blocking or async. Static fields initialize in textual order, so each
 * marshaller must be declared above the Method fields that read it.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Battle.Grpc {
  public static partial class MailApi
  {
    /// <summary>
    /// gRPC joins this name with each call name into the request path, for example
    /// /pb.MailApi/SSGetMailList. Client and server must agree on it exactly, or every call fails
    /// as unimplemented.
    /// </summary>
    static readonly string __ServiceName = "pb.MailApi";

    /// <summary>
    /// Each marshaller pairs the shared serializer with a deserializer bound to the message type's
    /// static Parser. Swapping a Parser here would decode bytes into the wrong type without any
    /// compile error.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetMailListReq> __Marshaller_pb_SSGetMailListReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetMailListReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetMailListRes> __Marshaller_pb_SSGetMailListRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetMailListRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSAddMailReq> __Marshaller_pb_SSAddMailReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSAddMailReq.Parser));
    /// <summary>
    /// SSCommonRes has one marshaller, which serves as the response side of both SSAddMail and
    /// SSDeleteMail.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCommonRes> __Marshaller_pb_SSCommonRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCommonRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSDeleteMailReq> __Marshaller_pb_SSDeleteMailReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSDeleteMailReq.Parser));

    /// <summary>
    /// Unary means exactly one request message and one response message per call. The string must
    /// match the call name the peer expects, because it becomes the last path segment.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSGetMailListReq, global::Battle.Grpc.SSGetMailListRes> __Method_SSGetMailList = new grpc::Method<global::Battle.Grpc.SSGetMailListReq, global::Battle.Grpc.SSGetMailListRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSGetMailList",
        __Marshaller_pb_SSGetMailListReq,
        __Marshaller_pb_SSGetMailListRes);

    /// <summary>
    /// Add and delete share the SSCommonRes reply, so callers tell the two outcomes apart only by
    /// which call they made.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSAddMailReq, global::Battle.Grpc.SSCommonRes> __Method_SSAddMail = new grpc::Method<global::Battle.Grpc.SSAddMailReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSAddMail",
        __Marshaller_pb_SSAddMailReq,
        __Marshaller_pb_SSCommonRes);

    /// <summary>
    /// The marshaller order is request first, then response, matching the Method's two generic
    /// parameters.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSDeleteMailReq, global::Battle.Grpc.SSCommonRes> __Method_SSDeleteMail = new grpc::Method<global::Battle.Grpc.SSDeleteMailReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSDeleteMail",
        __Marshaller_pb_SSDeleteMailReq,
        __Marshaller_pb_SSCommonRes);

    /// <summary>Descriptor for this service.</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // The service is looked up by position in the file descriptor's service list. The result
      // stays correct only while the services in the schema keep their declared order.
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.Services[8]; }
    }

    /// <summary>Base class for server-side implementations of MailApi</summary>
    [grpc::BindServiceMethod(typeof(MailApi), "BindService")]
    public abstract partial class MailApiBase
    {
      /// <summary>
      /// Each default handler fails the call with status Unimplemented and an empty detail string.
      /// BindService binds these virtual methods, so an override in a subclass is what makes a call
      /// succeed.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSGetMailListRes> SSGetMailList(global::Battle.Grpc.SSGetMailListReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An RpcException thrown from an override reaches the client as that status. Other
      /// exceptions are reported by the gRPC runtime as a failed call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSAddMail(global::Battle.Grpc.SSAddMailReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Delete follows the same pattern as add. Without an override the client sees Unimplemented,
      /// not an empty SSCommonRes.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSDeleteMail(global::Battle.Grpc.SSDeleteMailReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for MailApi</summary>
    public partial class MailApiClient : grpc::ClientBase<MailApiClient>
    {
      /// <summary>Creates a new client for MailApi</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public MailApiClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for MailApi that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public MailApiClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected MailApiClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected MailApiClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Packs headers, deadline and cancellation into a CallOptions and forwards to the overload
      /// below. A null deadline and the default token leave the call with no time limit and no way
      /// to cancel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetMailListRes SSGetMailList(global::Battle.Grpc.SSGetMailListReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetMailList(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetMailListRes SSGetMailList(global::Battle.Grpc.SSGetMailListReq request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the response arrives. A non-OK status is raised as an
        // RpcException. The null argument leaves the host to the invoker's default.
        return CallInvoker.BlockingUnaryCall(__Method_SSGetMailList, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetMailListRes> SSGetMailListAsync(global::Battle.Grpc.SSGetMailListReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // This overload also only builds CallOptions, so header, deadline and cancellation
        // handling live solely in the CallOptions overload.
        return SSGetMailListAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetMailListRes> SSGetMailListAsync(global::Battle.Grpc.SSGetMailListReq request, grpc::CallOptions options)
      {
        // Returns at once with a call object. Awaiting it yields the response or throws an
        // RpcException, and it also exposes the response headers and final status.
        return CallInvoker.AsyncUnaryCall(__Method_SSGetMailList, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSAddMail(global::Battle.Grpc.SSAddMailReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same forwarding as the list call. Changing how options are built would mean changing
        // each of the six convenience overloads.
        return SSAddMail(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSAddMail(global::Battle.Grpc.SSAddMailReq request, grpc::CallOptions options)
      {
        // Blocking add; the returned SSCommonRes is the only result data, since no trailers are
        // returned through this overload.
        return CallInvoker.BlockingUnaryCall(__Method_SSAddMail, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSAddMailAsync(global::Battle.Grpc.SSAddMailReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSAddMailAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSAddMailAsync(global::Battle.Grpc.SSAddMailReq request, grpc::CallOptions options)
      {
        // Async add; unlike the blocking form, the call object also gives access to response
        // headers and status.
        return CallInvoker.AsyncUnaryCall(__Method_SSAddMail, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSDeleteMail(global::Battle.Grpc.SSDeleteMailReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delete mirrors add in every option, differing only in the request type and the Method
        // descriptor.
        return SSDeleteMail(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSDeleteMail(global::Battle.Grpc.SSDeleteMailReq request, grpc::CallOptions options)
      {
        // Blocking delete through the shared invoker, so interceptors attached to that invoker
        // apply here too.
        return CallInvoker.BlockingUnaryCall(__Method_SSDeleteMail, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSDeleteMailAsync(global::Battle.Grpc.SSDeleteMailReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSDeleteMailAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSDeleteMailAsync(global::Battle.Grpc.SSDeleteMailReq request, grpc::CallOptions options)
      {
        // Async delete, the last of the six invoker calls; all of them pass the same null host
        // argument.
        return CallInvoker.AsyncUnaryCall(__Method_SSDeleteMail, null, options, request);
      }
      /// <summary>
      /// ClientBase calls this when it derives a reconfigured client, for example one with a
      /// different host. The derived client must be of this type for those calls to keep working.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override MailApiClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new MailApiClient(configuration);
      }
    }

    /// <summary>
    /// Serializes through one of two paths. A buffer-capable message states its exact size first
    /// and then writes straight into the transport's buffer writer, with no intermediate array. Any
    /// other message is turned into a new byte array and handed over in a single call. Each path
    /// completes the context once and only once.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length must be set before anything is written, because the buffer writer is
        // sized from it. CalculateSize and WriteTo must agree, or the frame is malformed.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Holds one flag per message type T. Static fields of a generic class exist separately for
    /// each closed type, so the reflection check runs once per type rather than once per message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Parses from the payload without copying when T can read buffers directly. Otherwise the
    /// payload is first copied into a new array and parsed from that.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(MailApiBase serviceImpl)
    {
      // Builds a fixed definition that maps each Method descriptor to the instance's handler.
      // serviceImpl is dereferenced for every handler, so this overload needs a non-null instance.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SSGetMailList, serviceImpl.SSGetMailList)
          .AddMethod(__Method_SSAddMail, serviceImpl.SSAddMail)
          .AddMethod(__Method_SSDeleteMail, serviceImpl.SSDeleteMail).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, MailApiBase serviceImpl)
    {
      // A null serviceImpl registers the descriptor with a null handler. All three calls are
      // therefore added in the same order whether or not an implementation is given.
      serviceBinder.AddMethod(__Method_SSGetMailList, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSGetMailListReq, global::Battle.Grpc.SSGetMailListRes>(serviceImpl.SSGetMailList));
      serviceBinder.AddMethod(__Method_SSAddMail, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSAddMailReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSAddMail));
      serviceBinder.AddMethod(__Method_SSDeleteMail, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSDeleteMailReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSDeleteMail));
    }

  }
}
#endregion
