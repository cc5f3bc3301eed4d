/*
 * Defines the client, the server base class and the binding code for a gRPC service named
 * "pb.TaskApi" with five unary calls: reading a user's tasks, updating a task condition, and
 * creating, deleting and listing tasks. Each call is described by a static Method object that
 * pairs the call's name with a request marshaller and a response marshaller. Every marshaller is
 * built from the same two helpers, which choose a buffer-based or byte-array path depending on
 * whether the message type supports buffers. Clients send every call through their CallInvoker
 * using these Method objects. Servers subclass TaskApiBase, override the calls they handle, and
 * register through BindService, which connects each Method object to the matching override. Static
 * initializers run in the order they appear, so the service name and the marshallers must stay
 * above the Method objects that read them.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Battle.Grpc {
  /// <summary>
  /// 任务服务
  /// </summary>
  public static class TaskApi
  {
    /// <summary>
    /// Used as the service part of every call path, so each call travels as
    /// "/pb.TaskApi/&lt;method&gt;". The peer must use the same package and service name, and
    /// changing this string breaks the calls between them.
    /// </summary>
    static readonly string __ServiceName = "pb.TaskApi";

    /// <summary>
    /// Shared serializer for every marshaller below. When the message implements IBufferMessage, it
    /// writes straight into the transport's buffer writer. Otherwise it builds a full byte array
    /// and hands that to the context.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // The runtime type check chooses the path separately for each message instance, so one
      // marshaller can serve both kinds of message.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length must be declared before writing so the context can size its buffer;
        // CalculateSize walks the whole message to get that length.
        context.SetPayloadLength(message.CalculateSize());
        // Writes the encoded message into the writer the context supplies, which avoids allocating
        // an intermediate byte array.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Completing without arguments tells the context that the payload already in its buffer
        // writer is final.
        context.Complete();
        // Returning here keeps the byte-array fallback below from completing the same context a
        // second time.
        return;
      }
      // Fallback for messages without buffer support: the message is encoded into a new array, and
      // that array is passed as the finished payload.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Generic static holder, so the type check below runs once for each message type T and is then
    /// read from a cached field on every later deserialization.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T can be assigned to IBufferMessage. For example, a message class that
      /// implements that interface gets true, and every call for it then takes the sequence-parsing
      /// path.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Shared deserializer for every marshaller below. It parses the payload with the parser that
    /// each marshaller's lambda supplies for its own message type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Reads the cached per-type flag instead of checking the type each time a message arrives.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses straight from the payload as a read-only sequence, which avoids copying it into a
        // contiguous array first.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // For messages without buffer support, the payload is copied into a new byte array and
      // parsed from that copy.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Request marshaller for the user task list call. Every marshaller here uses the same
    /// serializer and binds the deserializer to its own message's Parser, so adding a message type
    /// only needs another field of this form.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetUserTaskReq> __Marshaller_pb_SSGetUserTaskReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetUserTaskReq.Parser));
    /// <summary>
    /// Response marshaller for the user task list call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetUserTaskRes> __Marshaller_pb_SSGetUserTaskRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetUserTaskRes.Parser));
    /// <summary>
    /// Request marshaller for the task condition update.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpdateTaskConditionReq> __Marshaller_pb_SSUpdateTaskConditionReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpdateTaskConditionReq.Parser));
    /// <summary>
    /// Response marshaller used by the task condition update, the only call here whose response is
    /// SSCommonRes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCommonRes> __Marshaller_pb_SSCommonRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCommonRes.Parser));
    /// <summary>
    /// One request marshaller shared by the create, delete and list calls, because all three take
    /// SSTasksReq.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSTasksReq> __Marshaller_pb_SSTasksReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSTasksReq.Parser));
    /// <summary>
    /// Response marshaller for the create call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCreateTasksRes> __Marshaller_pb_SSCreateTasksRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCreateTasksRes.Parser));
    /// <summary>
    /// Response marshaller for the delete call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSDeleteTasksRes> __Marshaller_pb_SSDeleteTasksRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSDeleteTasksRes.Parser));
    /// <summary>
    /// Response marshaller for the list call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetTasksRes> __Marshaller_pb_SSGetTasksRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetTasksRes.Parser));

    /// <summary>
    /// Descriptor for the user task list call: one request and one response. The name string must
    /// match the peer's method name, and the marshallers must already be set, which the order of
    /// the fields above ensures.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSGetUserTaskReq, global::Battle.Grpc.SSGetUserTaskRes> __Method_SSGetTaskList = new grpc::Method<global::Battle.Grpc.SSGetUserTaskReq, global::Battle.Grpc.SSGetUserTaskRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSGetTaskList",
        __Marshaller_pb_SSGetUserTaskReq,
        __Marshaller_pb_SSGetUserTaskRes);

    /// <summary>
    /// Descriptor for the task condition update call, which returns the common response message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSUpdateTaskConditionReq, global::Battle.Grpc.SSCommonRes> __Method_SSUpdateTaskCondition = new grpc::Method<global::Battle.Grpc.SSUpdateTaskConditionReq, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSUpdateTaskCondition",
        __Marshaller_pb_SSUpdateTaskConditionReq,
        __Marshaller_pb_SSCommonRes);

    /// <summary>
    /// Descriptor for creating tasks. It shares its request type with the delete and list calls but
    /// has its own response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSTasksReq, global::Battle.Grpc.SSCreateTasksRes> __Method_SSCreateTasks = new grpc::Method<global::Battle.Grpc.SSTasksReq, global::Battle.Grpc.SSCreateTasksRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSCreateTasks",
        __Marshaller_pb_SSTasksReq,
        __Marshaller_pb_SSCreateTasksRes);

    /// <summary>
    /// Descriptor for deleting tasks. It takes the same request type as the create call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSTasksReq, global::Battle.Grpc.SSDeleteTasksRes> __Method_SSDeleteTasks = new grpc::Method<global::Battle.Grpc.SSTasksReq, global::Battle.Grpc.SSDeleteTasksRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSDeleteTasks",
        __Marshaller_pb_SSTasksReq,
        __Marshaller_pb_SSDeleteTasksRes);

    /// <summary>
    /// Descriptor for listing tasks. It takes the same request type as the create and delete calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSTasksReq, global::Battle.Grpc.SSGetTasksRes> __Method_SSGetTasks = new grpc::Method<global::Battle.Grpc.SSTasksReq, global::Battle.Grpc.SSGetTasksRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSGetTasks",
        __Marshaller_pb_SSTasksReq,
        __Marshaller_pb_SSGetTasksRes);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Picks the service at index 6 of the file descriptor's service list. If services are added,
      // removed or reordered in that descriptor, this index no longer points at this service.
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.Services[6]; }
    }

    /// <summary>Base class for server-side implementations of TaskApi</summary>
    [grpc::BindServiceMethod(typeof(TaskApi), "BindService")]
    public abstract class TaskApiBase
    {
      /// <summary>
      /// 获取用户任务
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSGetUserTaskRes> SSGetTaskList(global::Battle.Grpc.SSGetUserTaskReq request, grpc::ServerCallContext context)
      {
        // Default for any call a subclass does not override. The caller receives an RpcException
        // with status Unimplemented and an empty detail string.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 更新任务条件
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSUpdateTaskCondition(global::Battle.Grpc.SSUpdateTaskConditionReq request, grpc::ServerCallContext context)
      {
        // Unless overridden, the condition update call fails with status Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 创建任务(服务于后台配置)
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCreateTasksRes> SSCreateTasks(global::Battle.Grpc.SSTasksReq request, grpc::ServerCallContext context)
      {
        // Unless overridden, the create call fails with status Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 删除任务(服务于后台配置)
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSDeleteTasksRes> SSDeleteTasks(global::Battle.Grpc.SSTasksReq request, grpc::ServerCallContext context)
      {
        // Unless overridden, the delete call fails with status Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 获取任务列表(服务于后台配置)
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSGetTasksRes> SSGetTasks(global::Battle.Grpc.SSTasksReq request, grpc::ServerCallContext context)
      {
        // Unless overridden, the list call fails with status Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for TaskApi</summary>
    public class TaskApiClient : grpc::ClientBase<TaskApiClient>
    {
      /// <summary>Creates a new client for TaskApi</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public TaskApiClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for TaskApi that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public TaskApiClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected TaskApiClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected TaskApiClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// 获取用户任务
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetUserTaskRes SSGetTaskList(global::Battle.Grpc.SSGetUserTaskReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the headers, deadline and cancellation token into CallOptions and calls the
        // options overload. Because that overload is virtual, overriding it also changes the
        // behavior of this overload.
        return SSGetTaskList(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 获取用户任务
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetUserTaskRes SSGetTaskList(global::Battle.Grpc.SSGetUserTaskReq request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the response arrives or the call fails. A null host lets
        // the channel use its default target.
        return CallInvoker.BlockingUnaryCall(__Method_SSGetTaskList, null, options, request);
      }
      /// <summary>
      /// 获取用户任务
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetUserTaskRes> SSGetTaskListAsync(global::Battle.Grpc.SSGetUserTaskReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async form of the same convenience overload; it only builds the CallOptions and forwards
        // them.
        return SSGetTaskListAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 获取用户任务
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetUserTaskRes> SSGetTaskListAsync(global::Battle.Grpc.SSGetUserTaskReq request, grpc::CallOptions options)
      {
        // Starts the call without blocking. The returned AsyncUnaryCall carries the response task
        // together with access to headers and status.
        return CallInvoker.AsyncUnaryCall(__Method_SSGetTaskList, null, options, request);
      }

      /// <summary>
      /// 更新任务条件
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSUpdateTaskCondition(global::Battle.Grpc.SSUpdateTaskConditionReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions from the optional arguments and forwards them to the blocking options
        // overload.
        return SSUpdateTaskCondition(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 更新任务条件
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSUpdateTaskCondition(global::Battle.Grpc.SSUpdateTaskConditionReq request, grpc::CallOptions options)
      {
        // Blocking condition update. The thread waits for the common response or an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_SSUpdateTaskCondition, null, options, request);
      }
      /// <summary>
      /// 更新任务条件
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSUpdateTaskConditionAsync(global::Battle.Grpc.SSUpdateTaskConditionReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions and forwards them to the async options overload.
        return SSUpdateTaskConditionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 更新任务条件
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSUpdateTaskConditionAsync(global::Battle.Grpc.SSUpdateTaskConditionReq request, grpc::CallOptions options)
      {
        // Starts the condition update without blocking the caller.
        return CallInvoker.AsyncUnaryCall(__Method_SSUpdateTaskCondition, null, options, request);
      }

      /// <summary>
      /// 创建任务(服务于后台配置)
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCreateTasksRes SSCreateTasks(global::Battle.Grpc.SSTasksReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions and forwards them to the blocking create overload.
        return SSCreateTasks(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 创建任务(服务于后台配置)
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCreateTasksRes SSCreateTasks(global::Battle.Grpc.SSTasksReq request, grpc::CallOptions options)
      {
        // Blocking create call. The thread waits for the response or an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_SSCreateTasks, null, options, request);
      }
      /// <summary>
      /// 创建任务(服务于后台配置)
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCreateTasksRes> SSCreateTasksAsync(global::Battle.Grpc.SSTasksReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions and forwards them to the async create overload.
        return SSCreateTasksAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 创建任务(服务于后台配置)
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCreateTasksRes> SSCreateTasksAsync(global::Battle.Grpc.SSTasksReq request, grpc::CallOptions options)
      {
        // Starts the create call without blocking the caller.
        return CallInvoker.AsyncUnaryCall(__Method_SSCreateTasks, null, options, request);
      }

      /// <summary>
      /// 删除任务(服务于后台配置)
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSDeleteTasksRes SSDeleteTasks(global::Battle.Grpc.SSTasksReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions and forwards them to the blocking delete overload.
        return SSDeleteTasks(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 删除任务(服务于后台配置)
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSDeleteTasksRes SSDeleteTasks(global::Battle.Grpc.SSTasksReq request, grpc::CallOptions options)
      {
        // Blocking delete call. It uses the same request type as create, so only the Method object
        // selects which operation runs.
        return CallInvoker.BlockingUnaryCall(__Method_SSDeleteTasks, null, options, request);
      }
      /// <summary>
      /// 删除任务(服务于后台配置)
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSDeleteTasksRes> SSDeleteTasksAsync(global::Battle.Grpc.SSTasksReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions and forwards them to the async delete overload.
        return SSDeleteTasksAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 删除任务(服务于后台配置)
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSDeleteTasksRes> SSDeleteTasksAsync(global::Battle.Grpc.SSTasksReq request, grpc::CallOptions options)
      {
        // Starts the delete call without blocking the caller.
        return CallInvoker.AsyncUnaryCall(__Method_SSDeleteTasks, null, options, request);
      }

      /// <summary>
      /// 获取任务列表(服务于后台配置)
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetTasksRes SSGetTasks(global::Battle.Grpc.SSTasksReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions and forwards them to the blocking list overload.
        return SSGetTasks(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 获取任务列表(服务于后台配置)
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetTasksRes SSGetTasks(global::Battle.Grpc.SSTasksReq request, grpc::CallOptions options)
      {
        // Blocking list call. The thread waits for the response or an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_SSGetTasks, null, options, request);
      }
      /// <summary>
      /// 获取任务列表(服务于后台配置)
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetTasksRes> SSGetTasksAsync(global::Battle.Grpc.SSTasksReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions and forwards them to the async list overload.
        return SSGetTasksAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 获取任务列表(服务于后台配置)
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetTasksRes> SSGetTasksAsync(global::Battle.Grpc.SSTasksReq request, grpc::CallOptions options)
      {
        // Starts the list call without blocking the caller.
        return CallInvoker.AsyncUnaryCall(__Method_SSGetTasks, null, options, request);
      }

      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override TaskApiClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a reconfigured client, for example through
        // WithHost, so the copy keeps this concrete client type.
        return new TaskApiClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(TaskApiBase serviceImpl)
    {
      // Registers all five calls with their handlers. This overload creates delegates from
      // serviceImpl with no null check, so it needs a non-null implementation; a call that is not
      // overridden still answers with Unimplemented.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SSGetTaskList, serviceImpl.SSGetTaskList)
          .AddMethod(__Method_SSUpdateTaskCondition, serviceImpl.SSUpdateTaskCondition)
          .AddMethod(__Method_SSCreateTasks, serviceImpl.SSCreateTasks)
          .AddMethod(__Method_SSDeleteTasks, serviceImpl.SSDeleteTasks)
          .AddMethod(__Method_SSGetTasks, serviceImpl.SSGetTasks).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, TaskApiBase serviceImpl)
    {
      // When serviceImpl is null, each call is still registered with its descriptor but with no
      // handler, so a binder can learn the method signatures without an implementation.
      serviceBinder.AddMethod(__Method_SSGetTaskList, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSGetUserTaskReq, global::Battle.Grpc.SSGetUserTaskRes>(serviceImpl.SSGetTaskList));
      // Same registration pattern for the condition update call, with a null handler when there is
      // no implementation.
      serviceBinder.AddMethod(__Method_SSUpdateTaskCondition, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSUpdateTaskConditionReq, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSUpdateTaskCondition));
      // Registers the create call. The delegate type's generic arguments must match the
      // descriptor's request and response types.
      serviceBinder.AddMethod(__Method_SSCreateTasks, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSTasksReq, global::Battle.Grpc.SSCreateTasksRes>(serviceImpl.SSCreateTasks));
      // Registers the delete call with the same request type as create but its own response type.
      serviceBinder.AddMethod(__Method_SSDeleteTasks, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSTasksReq, global::Battle.Grpc.SSDeleteTasksRes>(serviceImpl.SSDeleteTasks));
      // Registers the list call last. The order of registration does not affect how calls are
      // routed, because each call is matched by its Method object.
      serviceBinder.AddMethod(__Method_SSGetTasks, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSTasksReq, global::Battle.Grpc.SSGetTasksRes>(serviceImpl.SSGetTasks));
    }

  }
}
#endregion
