/*
 * Defines the client and server plumbing for the gRPC service pb.FriendApi, which has six unary
 * calls: one returns SSGetFriendListRes and the other five all return SSCommonRes. Static
 * marshallers are built from one shared pair of protobuf serialize and deserialize helpers, and
 * they feed static Method descriptors that both the client and the server binding use. On the
 * client, each call has blocking and async forms, and their header, deadline and token overloads
 * fold into CallOptions before handing off to the CallInvoker. On the server, a subclass of
 * FriendApiBase overrides the handlers it supports and is registered through either BindService
 * overload.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Battle.Grpc {
  /// <summary>
  /// Interface exported by the server.
  /// </summary>
  public static class FriendApi
  {
    /// <summary>
    /// Each Method descriptor below combines this service name with its method name into the full
    /// call path, such as /pb.FriendApi/SSAddFriend, so client and server must agree on it exactly.
    /// It is declared before the descriptors because static initializers run in textual order.
    /// </summary>
    static readonly string __ServiceName = "pb.FriendApi";

    /// <summary>
    /// Shared serializer for every marshaller in this class; it accepts any protobuf message and
    /// picks a write strategy at run time.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that support buffer writing are serialized straight into the transport's buffer
      // writer, which avoids allocating an intermediate byte array.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length must be set before writing, so the size is computed first.
        // CalculateSize walks the message, and the bytes written afterwards are expected to match
        // that count.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete with no argument marks the already written buffer as the whole payload.
        context.Complete();
        // Returning here keeps the fallback below from completing the context a second time.
        return;
      }
      // Fallback for messages without buffer support: the whole message is serialized to a new
      // byte array and handed over in one piece.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Per-type cache. Because a static class's fields are separate for each closed generic type,
    /// the reflection check runs once per message type T, not once per deserialized message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T implements IBufferMessage, which decides whether the deserializer can parse
      /// straight from the received sequence.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Shared deserializer used by every marshaller; the caller supplies the parser for the
    /// concrete message type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // The cached flag picks the parse path without any per-call reflection.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses directly from the received read-only sequence, which can span several segments,
        // without first copying them into one array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Fallback that copies the payload into a new contiguous byte array before parsing.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// One marshaller per message type, each pairing the shared serializer with a lambda that binds
    /// the right Parser. These fields must stay above the Method fields, since those read them
    /// during static initialization and would otherwise see null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetFriendListReq> __Marshaller_pb_SSGetFriendListReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetFriendListReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetFriendListRes> __Marshaller_pb_SSGetFriendListRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetFriendListRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSAddFriendReq> __Marshaller_pb_SSAddFriendReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSAddFriendReq.Parser));
    /// <summary>
    /// A single SSCommonRes marshaller is reused as the response marshaller of five methods below,
    /// so changing it affects all of them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCommonRes> __Marshaller_pb_SSCommonRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCommonRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSOpRetAddFriendReq> __Marshaller_pb_SSOpRetAddFriendReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSOpRetAddFriendReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSDelFriendReq> __Marshaller_pb_SSDelFriendReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSDelFriendReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSFriendGiveEnergyReq> __Marshaller_pb_SSFriendGiveEnergyReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSFriendGiveEnergyReq.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSFriendGetEnergyReq> __Marshaller_pb_SSFriendGetEnergyReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSFriendGetEnergyReq.Parser));

    /// <summary>
    /// Descriptor for the only call here whose response type is not SSCommonRes. The same static
    /// object is used by the client calls and by both BindService overloads, so the name and
    /// marshallers given here define the wire contract on both sides.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSGetFriendListReq, global::Battle.Grpc.SSGetFriendListRes> __Method_SSGetFriendList = new grpc::Method<global::Battle.Grpc.SSGetFriendListReq, global::Battle.Grpc.SSGetFriendListRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSGetFriendList",
        __Marshaller_pb_SSGetFriendListReq,
        __Marshaller_pb_SSGetFriendListRes);

    /// <summary>
    /// Unary descriptor for SSAddFriend; its response shares the SSCommonRes marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSAddFriendReq, global::Battle.Grpc.SSCommonRes> __Method_SSAddFriend = new grpc::Method<global::Battle.Grpc.SSAddFriendReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSAddFriend",
        __Marshaller_pb_SSAddFriendReq,
        __Marshaller_pb_SSCommonRes);

    /// <summary>
    /// Unary descriptor for SSOpRetAddFriend, with its own request marshaller and the shared
    /// SSCommonRes response marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSOpRetAddFriendReq, global::Battle.Grpc.SSCommonRes> __Method_SSOpRetAddFriend = new grpc::Method<global::Battle.Grpc.SSOpRetAddFriendReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSOpRetAddFriend",
        __Marshaller_pb_SSOpRetAddFriendReq,
        __Marshaller_pb_SSCommonRes);

    /// <summary>
    /// Unary descriptor for SSDelFriend; the method name string must match the server's exactly or
    /// calls fail to route.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSDelFriendReq, global::Battle.Grpc.SSCommonRes> __Method_SSDelFriend = new grpc::Method<global::Battle.Grpc.SSDelFriendReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSDelFriend",
        __Marshaller_pb_SSDelFriendReq,
        __Marshaller_pb_SSCommonRes);

    /// <summary>
    /// Unary descriptor for SSFriendGiveEnergy, also answered with SSCommonRes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSFriendGiveEnergyReq, global::Battle.Grpc.SSCommonRes> __Method_SSFriendGiveEnergy = new grpc::Method<global::Battle.Grpc.SSFriendGiveEnergyReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSFriendGiveEnergy",
        __Marshaller_pb_SSFriendGiveEnergyReq,
        __Marshaller_pb_SSCommonRes);

    /// <summary>
    /// Unary descriptor for SSFriendGetEnergy, the last of the five methods sharing the SSCommonRes
    /// response.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSFriendGetEnergyReq, global::Battle.Grpc.SSCommonRes> __Method_SSFriendGetEnergy = new grpc::Method<global::Battle.Grpc.SSFriendGetEnergyReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSFriendGetEnergy",
        __Marshaller_pb_SSFriendGetEnergyReq,
        __Marshaller_pb_SSCommonRes);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // The service is picked by position in the Services list of SsGameReflection.Descriptor, so
      // this property stays correct only while that list keeps its order.
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.Services[15]; }
    }

    /// <summary>Base class for server-side implementations of FriendApi</summary>
    [grpc::BindServiceMethod(typeof(FriendApi), "BindService")]
    public abstract class FriendApiBase
    {
      /// <summary>
      /// Default handler: unless a subclass overrides it, every call fails with
      /// StatusCode.Unimplemented, which the client receives as an RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSGetFriendListRes> SSGetFriendList(global::Battle.Grpc.SSGetFriendListReq request, grpc::ServerCallContext context)
      {
        // The status detail is empty, so the client sees only the Unimplemented code.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same default as the other handlers; an override must return a Task that yields an
      /// SSCommonRes.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSAddFriend(global::Battle.Grpc.SSAddFriendReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Until overridden, this handler rejects every request with Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSOpRetAddFriend(global::Battle.Grpc.SSOpRetAddFriendReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Overrides receive the decoded request and the per-call ServerCallContext, which carries
      /// such things as the request headers and the deadline.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSDelFriend(global::Battle.Grpc.SSDelFriendReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default that throws Unimplemented; the BindService overloads still register it, so the
      /// method exists on the server but answers with an error.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSFriendGiveEnergy(global::Battle.Grpc.SSFriendGiveEnergyReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The last of the six overridable handlers, with the same Unimplemented default as the rest.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSFriendGetEnergy(global::Battle.Grpc.SSFriendGetEnergyReq request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for FriendApi</summary>
    public class FriendApiClient : grpc::ClientBase<FriendApiClient>
    {
      /// <summary>Creates a new client for FriendApi</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public FriendApiClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for FriendApi that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public FriendApiClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected FriendApiClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected FriendApiClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Convenience overload: the optional headers, deadline and cancellation token are packed
      /// into CallOptions and passed to the overload below. A null deadline leaves the call without
      /// a deadline, and the default token never cancels.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetFriendListRes SSGetFriendList(global::Battle.Grpc.SSGetFriendListReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetFriendList(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetFriendListRes SSGetFriendList(global::Battle.Grpc.SSGetFriendListReq request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the response arrives. The null argument leaves the host
        // unset, and a failed call surfaces as an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_SSGetFriendList, null, options, request);
      }
      /// <summary>
      /// Async form: it returns at once with an AsyncUnaryCall handle instead of waiting for the
      /// reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetFriendListRes> SSGetFriendListAsync(global::Battle.Grpc.SSGetFriendListReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetFriendListAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetFriendListRes> SSGetFriendListAsync(global::Battle.Grpc.SSGetFriendListReq request, grpc::CallOptions options)
      {
        // The returned AsyncUnaryCall exposes the response as an awaitable task, along with the
        // response headers and status; it should be disposed once it is no longer needed.
        return CallInvoker.AsyncUnaryCall(__Method_SSGetFriendList, null, options, request);
      }

      /// <summary>
      /// Folds the loose options into CallOptions and delegates, just like the other convenience
      /// overloads.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSAddFriend(global::Battle.Grpc.SSAddFriendReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSAddFriend(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSAddFriend(global::Battle.Grpc.SSAddFriendReq request, grpc::CallOptions options)
      {
        // Blocking call through the shared SSAddFriend descriptor; the reply is the common
        // SSCommonRes type.
        return CallInvoker.BlockingUnaryCall(__Method_SSAddFriend, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSAddFriendAsync(global::Battle.Grpc.SSAddFriendReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The async convenience overload builds CallOptions the same way as the blocking one.
        return SSAddFriendAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSAddFriendAsync(global::Battle.Grpc.SSAddFriendReq request, grpc::CallOptions options)
      {
        // Starts the SSAddFriend call without blocking; awaiting the returned handle yields the
        // SSCommonRes.
        return CallInvoker.AsyncUnaryCall(__Method_SSAddFriend, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSOpRetAddFriend(global::Battle.Grpc.SSOpRetAddFriendReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload, so overriding that overload in a test double also
        // changes this one.
        return SSOpRetAddFriend(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSOpRetAddFriend(global::Battle.Grpc.SSOpRetAddFriendReq request, grpc::CallOptions options)
      {
        // Blocking call through the SSOpRetAddFriend descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_SSOpRetAddFriend, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSOpRetAddFriendAsync(global::Battle.Grpc.SSOpRetAddFriendReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload for SSOpRetAddFriend.
        return SSOpRetAddFriendAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSOpRetAddFriendAsync(global::Battle.Grpc.SSOpRetAddFriendReq request, grpc::CallOptions options)
      {
        // Non-blocking SSOpRetAddFriend call; errors are raised when the returned handle is
        // awaited.
        return CallInvoker.AsyncUnaryCall(__Method_SSOpRetAddFriend, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSDelFriend(global::Battle.Grpc.SSDelFriendReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload.
        return SSDelFriend(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSDelFriend(global::Battle.Grpc.SSDelFriendReq request, grpc::CallOptions options)
      {
        // Blocking call through the SSDelFriend descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_SSDelFriend, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSDelFriendAsync(global::Battle.Grpc.SSDelFriendReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload for SSDelFriend.
        return SSDelFriendAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSDelFriendAsync(global::Battle.Grpc.SSDelFriendReq request, grpc::CallOptions options)
      {
        // Non-blocking SSDelFriend call through the configured CallInvoker.
        return CallInvoker.AsyncUnaryCall(__Method_SSDelFriend, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSFriendGiveEnergy(global::Battle.Grpc.SSFriendGiveEnergyReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload.
        return SSFriendGiveEnergy(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSFriendGiveEnergy(global::Battle.Grpc.SSFriendGiveEnergyReq request, grpc::CallOptions options)
      {
        // Blocking call through the SSFriendGiveEnergy descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_SSFriendGiveEnergy, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSFriendGiveEnergyAsync(global::Battle.Grpc.SSFriendGiveEnergyReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload for SSFriendGiveEnergy.
        return SSFriendGiveEnergyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSFriendGiveEnergyAsync(global::Battle.Grpc.SSFriendGiveEnergyReq request, grpc::CallOptions options)
      {
        // Non-blocking SSFriendGiveEnergy call.
        return CallInvoker.AsyncUnaryCall(__Method_SSFriendGiveEnergy, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSFriendGetEnergy(global::Battle.Grpc.SSFriendGetEnergyReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload.
        return SSFriendGetEnergy(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSFriendGetEnergy(global::Battle.Grpc.SSFriendGetEnergyReq request, grpc::CallOptions options)
      {
        // Blocking call through the SSFriendGetEnergy descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_SSFriendGetEnergy, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSFriendGetEnergyAsync(global::Battle.Grpc.SSFriendGetEnergyReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload for SSFriendGetEnergy.
        return SSFriendGetEnergyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSFriendGetEnergyAsync(global::Battle.Grpc.SSFriendGetEnergyReq request, grpc::CallOptions options)
      {
        // Non-blocking SSFriendGetEnergy call.
        return CallInvoker.AsyncUnaryCall(__Method_SSFriendGetEnergy, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override FriendApiClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a client with a changed configuration, so each
        // derived client is again a FriendApiClient.
        return new FriendApiClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(FriendApiBase serviceImpl)
    {
      // Registers all six methods against the same static descriptors the client uses. Handlers a
      // subclass did not override are still registered and answer Unimplemented.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SSGetFriendList, serviceImpl.SSGetFriendList)
          .AddMethod(__Method_SSAddFriend, serviceImpl.SSAddFriend)
          .AddMethod(__Method_SSOpRetAddFriend, serviceImpl.SSOpRetAddFriend)
          .AddMethod(__Method_SSDelFriend, serviceImpl.SSDelFriend)
          .AddMethod(__Method_SSFriendGiveEnergy, serviceImpl.SSFriendGiveEnergy)
          .AddMethod(__Method_SSFriendGetEnergy, serviceImpl.SSFriendGetEnergy).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, FriendApiBase serviceImpl)
    {
      // A null serviceImpl registers the method with a null handler, so a binder can collect every
      // method descriptor without an implementation. The explicit delegate type ties the handler
      // to the request and response types of its descriptor.
      serviceBinder.AddMethod(__Method_SSGetFriendList, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSGetFriendListReq, global::Battle.Grpc.SSGetFriendListRes>(serviceImpl.SSGetFriendList));
      // Same null-tolerant registration for SSAddFriend.
      serviceBinder.AddMethod(__Method_SSAddFriend, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSAddFriendReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSAddFriend));
      // Same pattern for SSOpRetAddFriend.
      serviceBinder.AddMethod(__Method_SSOpRetAddFriend, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSOpRetAddFriendReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSOpRetAddFriend));
      // Same pattern for SSDelFriend.
      serviceBinder.AddMethod(__Method_SSDelFriend, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSDelFriendReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSDelFriend));
      // Same pattern for SSFriendGiveEnergy.
      serviceBinder.AddMethod(__Method_SSFriendGiveEnergy, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSFriendGiveEnergyReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSFriendGiveEnergy));
      // Same pattern for SSFriendGetEnergy; together these six calls match the six AddMethod calls
      // in the other BindService overload.
      serviceBinder.AddMethod(__Method_SSFriendGetEnergy, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSFriendGetEnergyReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSFriendGetEnergy));
    }

  }
}
#endregion
