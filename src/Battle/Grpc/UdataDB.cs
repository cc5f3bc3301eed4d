#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Battle.Grpc {
  public static class UdataDB
  {
    static readonly string __ServiceName = "pb.UdataDB";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetUserInfoReqDB> __Marshaller_pb_SSGetUserInfoReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetUserInfoReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSGetUserInfoResDB> __Marshaller_pb_SSGetUserInfoResDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSGetUserInfoResDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpdateUdataReqDB> __Marshaller_pb_SSUpdateUdataReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpdateUdataReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpdateUdataResDB> __Marshaller_pb_SSUpdateUdataResDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpdateUdataResDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCheckNickReqDB> __Marshaller_pb_SSCheckNickReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCheckNickReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCheckNickResDB> __Marshaller_pb_SSCheckNickResDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCheckNickResDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCondDataReqDB> __Marshaller_pb_SSCondDataReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCondDataReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCondDataResDB> __Marshaller_pb_SSCondDataResDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCondDataResDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpdateCondDataReqDB> __Marshaller_pb_SSUpdateCondDataReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpdateCondDataReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpdateCondDataResDB> __Marshaller_pb_SSUpdateCondDataResDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpdateCondDataResDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpdateCondSyncReqDB> __Marshaller_pb_SSUpdateCondSyncReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpdateCondSyncReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpdateCondSyncResDB> __Marshaller_pb_SSUpdateCondSyncResDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpdateCondSyncResDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSSearchUserInfoReqDB> __Marshaller_pb_SSSearchUserInfoReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSSearchUserInfoReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSSearchUserInfoResDB> __Marshaller_pb_SSSearchUserInfoResDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSSearchUserInfoResDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSRecordGuideReqDB> __Marshaller_pb_SSRecordGuideReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSRecordGuideReqDB.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSCommonRes> __Marshaller_pb_SSCommonRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSCommonRes.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Battle.Grpc.SSUpdatePartnerSkinRedDotReqDB> __Marshaller_pb_SSUpdatePartnerSkinRedDotReqDB = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Battle.Grpc.SSUpdatePartnerSkinRedDotReqDB.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSGetUserInfoReqDB, global::Battle.Grpc.SSGetUserInfoResDB> __Method_SSGetUserInfo = new grpc::Method<global::Battle.Grpc.SSGetUserInfoReqDB, global::Battle.Grpc.SSGetUserInfoResDB>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSGetUserInfo",
        __Marshaller_pb_SSGetUserInfoReqDB,
        __Marshaller_pb_SSGetUserInfoResDB);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSUpdateUdataReqDB, global::Battle.Grpc.SSUpdateUdataResDB> __Method_SSUpdateUdata = new grpc::Method<global::Battle.Grpc.SSUpdateUdataReqDB, global::Battle.Grpc.SSUpdateUdataResDB>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSUpdateUdata",
        __Marshaller_pb_SSUpdateUdataReqDB,
        __Marshaller_pb_SSUpdateUdataResDB);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSCheckNickReqDB, global::Battle.Grpc.SSCheckNickResDB> __Method_SSCheckNick = new grpc::Method<global::Battle.Grpc.SSCheckNickReqDB, global::Battle.Grpc.SSCheckNickResDB>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSCheckNick",
        __Marshaller_pb_SSCheckNickReqDB,
        __Marshaller_pb_SSCheckNickResDB);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSCondDataReqDB, global::Battle.Grpc.SSCondDataResDB> __Method_SSGetCondData = new grpc::Method<global::Battle.Grpc.SSCondDataReqDB, global::Battle.Grpc.SSCondDataResDB>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSGetCondData",
        __Marshaller_pb_SSCondDataReqDB,
        __Marshaller_pb_SSCondDataResDB);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSUpdateCondDataReqDB, global::Battle.Grpc.SSUpdateCondDataResDB> __Method_SSUpdateCondData = new grpc::Method<global::Battle.Grpc.SSUpdateCondDataReqDB, global::Battle.Grpc.SSUpdateCondDataResDB>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSUpdateCondData",
        __Marshaller_pb_SSUpdateCondDataReqDB,
        __Marshaller_pb_SSUpdateCondDataResDB);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSUpdateCondSyncReqDB, global::Battle.Grpc.SSUpdateCondSyncResDB> __Method_SSUpdateCondSync = new grpc::Method<global::Battle.Grpc.SSUpdateCondSyncReqDB, global::Battle.Grpc.SSUpdateCondSyncResDB>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSUpdateCondSync",
        __Marshaller_pb_SSUpdateCondSyncReqDB,
        __Marshaller_pb_SSUpdateCondSyncResDB);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSSearchUserInfoReqDB, global::Battle.Grpc.SSSearchUserInfoResDB> __Method_SSSearchUserInfo = new grpc::Method<global::Battle.Grpc.SSSearchUserInfoReqDB, global::Battle.Grpc.SSSearchUserInfoResDB>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSSearchUserInfo",
        __Marshaller_pb_SSSearchUserInfoReqDB,
        __Marshaller_pb_SSSearchUserInfoResDB);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSRecordGuideReqDB, global::Battle.Grpc.SSCommonRes> __Method_SSRecordGuide = new grpc::Method<global::Battle.Grpc.SSRecordGuideReqDB, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSRecordGuide",
        __Marshaller_pb_SSRecordGuideReqDB,
        __Marshaller_pb_SSCommonRes);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Battle.Grpc.SSUpdatePartnerSkinRedDotReqDB, global::Battle.Grpc.SSCommonRes> __Method_SSUpdatePartnerSkinRedDot = new grpc::Method<global::Battle.Grpc.SSUpdatePartnerSkinRedDotReqDB, global::Battle.Grpc.SSCommonRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SSUpdatePartnerSkinRedDot",
        __Marshaller_pb_SSUpdatePartnerSkinRedDotReqDB,
        __Marshaller_pb_SSCommonRes);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Battle.Grpc.SsGameReflection.Descriptor.Services[1]; }
    }

    /// <summary>Base class for server-side implementations of UdataDB</summary>
    [grpc::BindServiceMethod(typeof(UdataDB), "BindService")]
    public abstract class UdataDBBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSGetUserInfoResDB> SSGetUserInfo(global::Battle.Grpc.SSGetUserInfoReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSUpdateUdataResDB> SSUpdateUdata(global::Battle.Grpc.SSUpdateUdataReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCheckNickResDB> SSCheckNick(global::Battle.Grpc.SSCheckNickReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCondDataResDB> SSGetCondData(global::Battle.Grpc.SSCondDataReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSUpdateCondDataResDB> SSUpdateCondData(global::Battle.Grpc.SSUpdateCondDataReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSUpdateCondSyncResDB> SSUpdateCondSync(global::Battle.Grpc.SSUpdateCondSyncReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSSearchUserInfoResDB> SSSearchUserInfo(global::Battle.Grpc.SSSearchUserInfoReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSRecordGuide(global::Battle.Grpc.SSRecordGuideReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Battle.Grpc.SSCommonRes> SSUpdatePartnerSkinRedDot(global::Battle.Grpc.SSUpdatePartnerSkinRedDotReqDB request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for UdataDB</summary>
    public class UdataDBClient : grpc::ClientBase<UdataDBClient>
    {
      /// <summary>Creates a new client for UdataDB</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public UdataDBClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for UdataDB that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public UdataDBClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected UdataDBClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected UdataDBClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetUserInfoResDB SSGetUserInfo(global::Battle.Grpc.SSGetUserInfoReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetUserInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSGetUserInfoResDB SSGetUserInfo(global::Battle.Grpc.SSGetUserInfoReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSGetUserInfo, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetUserInfoResDB> SSGetUserInfoAsync(global::Battle.Grpc.SSGetUserInfoReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetUserInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSGetUserInfoResDB> SSGetUserInfoAsync(global::Battle.Grpc.SSGetUserInfoReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSGetUserInfo, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSUpdateUdataResDB SSUpdateUdata(global::Battle.Grpc.SSUpdateUdataReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdateUdata(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSUpdateUdataResDB SSUpdateUdata(global::Battle.Grpc.SSUpdateUdataReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSUpdateUdata, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSUpdateUdataResDB> SSUpdateUdataAsync(global::Battle.Grpc.SSUpdateUdataReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdateUdataAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSUpdateUdataResDB> SSUpdateUdataAsync(global::Battle.Grpc.SSUpdateUdataReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSUpdateUdata, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCheckNickResDB SSCheckNick(global::Battle.Grpc.SSCheckNickReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSCheckNick(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCheckNickResDB SSCheckNick(global::Battle.Grpc.SSCheckNickReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSCheckNick, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCheckNickResDB> SSCheckNickAsync(global::Battle.Grpc.SSCheckNickReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSCheckNickAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCheckNickResDB> SSCheckNickAsync(global::Battle.Grpc.SSCheckNickReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSCheckNick, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCondDataResDB SSGetCondData(global::Battle.Grpc.SSCondDataReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetCondData(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCondDataResDB SSGetCondData(global::Battle.Grpc.SSCondDataReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSGetCondData, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCondDataResDB> SSGetCondDataAsync(global::Battle.Grpc.SSCondDataReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSGetCondDataAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCondDataResDB> SSGetCondDataAsync(global::Battle.Grpc.SSCondDataReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSGetCondData, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSUpdateCondDataResDB SSUpdateCondData(global::Battle.Grpc.SSUpdateCondDataReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdateCondData(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSUpdateCondDataResDB SSUpdateCondData(global::Battle.Grpc.SSUpdateCondDataReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSUpdateCondData, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSUpdateCondDataResDB> SSUpdateCondDataAsync(global::Battle.Grpc.SSUpdateCondDataReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdateCondDataAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSUpdateCondDataResDB> SSUpdateCondDataAsync(global::Battle.Grpc.SSUpdateCondDataReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSUpdateCondData, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSUpdateCondSyncResDB SSUpdateCondSync(global::Battle.Grpc.SSUpdateCondSyncReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdateCondSync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSUpdateCondSyncResDB SSUpdateCondSync(global::Battle.Grpc.SSUpdateCondSyncReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSUpdateCondSync, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSUpdateCondSyncResDB> SSUpdateCondSyncAsync(global::Battle.Grpc.SSUpdateCondSyncReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdateCondSyncAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSUpdateCondSyncResDB> SSUpdateCondSyncAsync(global::Battle.Grpc.SSUpdateCondSyncReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSUpdateCondSync, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSSearchUserInfoResDB SSSearchUserInfo(global::Battle.Grpc.SSSearchUserInfoReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSearchUserInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSSearchUserInfoResDB SSSearchUserInfo(global::Battle.Grpc.SSSearchUserInfoReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSSearchUserInfo, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSSearchUserInfoResDB> SSSearchUserInfoAsync(global::Battle.Grpc.SSSearchUserInfoReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSSearchUserInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSSearchUserInfoResDB> SSSearchUserInfoAsync(global::Battle.Grpc.SSSearchUserInfoReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSSearchUserInfo, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSRecordGuide(global::Battle.Grpc.SSRecordGuideReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSRecordGuide(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSRecordGuide(global::Battle.Grpc.SSRecordGuideReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSRecordGuide, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSRecordGuideAsync(global::Battle.Grpc.SSRecordGuideReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSRecordGuideAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSRecordGuideAsync(global::Battle.Grpc.SSRecordGuideReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSRecordGuide, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSUpdatePartnerSkinRedDot(global::Battle.Grpc.SSUpdatePartnerSkinRedDotReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdatePartnerSkinRedDot(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Battle.Grpc.SSCommonRes SSUpdatePartnerSkinRedDot(global::Battle.Grpc.SSUpdatePartnerSkinRedDotReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SSUpdatePartnerSkinRedDot, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSUpdatePartnerSkinRedDotAsync(global::Battle.Grpc.SSUpdatePartnerSkinRedDotReqDB request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SSUpdatePartnerSkinRedDotAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Battle.Grpc.SSCommonRes> SSUpdatePartnerSkinRedDotAsync(global::Battle.Grpc.SSUpdatePartnerSkinRedDotReqDB request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SSUpdatePartnerSkinRedDot, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override UdataDBClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new UdataDBClient(configuration);
      }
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
      public static readonly bool IsBufferMessage = typeof(global::Google.Protobuf.IBufferMessage).IsAssignableFrom(typeof(T));
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(UdataDBBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SSGetUserInfo, serviceImpl.SSGetUserInfo)
          .AddMethod(__Method_SSUpdateUdata, serviceImpl.SSUpdateUdata)
          .AddMethod(__Method_SSCheckNick, serviceImpl.SSCheckNick)
          .AddMethod(__Method_SSGetCondData, serviceImpl.SSGetCondData)
          .AddMethod(__Method_SSUpdateCondData, serviceImpl.SSUpdateCondData)
          .AddMethod(__Method_SSUpdateCondSync, serviceImpl.SSUpdateCondSync)
          .AddMethod(__Method_SSSearchUserInfo, serviceImpl.SSSearchUserInfo)
          .AddMethod(__Method_SSRecordGuide, serviceImpl.SSRecordGuide)
          .AddMethod(__Method_SSUpdatePartnerSkinRedDot, serviceImpl.SSUpdatePartnerSkinRedDot).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, UdataDBBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_SSGetUserInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSGetUserInfoReqDB, global::Battle.Grpc.SSGetUserInfoResDB>(serviceImpl.SSGetUserInfo));
      serviceBinder.AddMethod(__Method_SSUpdateUdata, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSUpdateUdataReqDB, global::Battle.Grpc.SSUpdateUdataResDB>(serviceImpl.SSUpdateUdata));
      serviceBinder.AddMethod(__Method_SSCheckNick, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSCheckNickReqDB, global::Battle.Grpc.SSCheckNickResDB>(serviceImpl.SSCheckNick));
      serviceBinder.AddMethod(__Method_SSGetCondData, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSCondDataReqDB, global::Battle.Grpc.SSCondDataResDB>(serviceImpl.SSGetCondData));
      serviceBinder.AddMethod(__Method_SSUpdateCondData, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSUpdateCondDataReqDB, global::Battle.Grpc.SSUpdateCondDataResDB>(serviceImpl.SSUpdateCondData));
      serviceBinder.AddMethod(__Method_SSUpdateCondSync, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSUpdateCondSyncReqDB, global::Battle.Grpc.SSUpdateCondSyncResDB>(serviceImpl.SSUpdateCondSync));
      serviceBinder.AddMethod(__Method_SSSearchUserInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSSearchUserInfoReqDB, global::Battle.Grpc.SSSearchUserInfoResDB>(serviceImpl.SSSearchUserInfo));
      serviceBinder.AddMethod(__Method_SSRecordGuide, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSRecordGuideReqDB, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSRecordGuide));
      serviceBinder.AddMethod(__Method_SSUpdatePartnerSkinRedDot, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Battle.Grpc.SSUpdatePartnerSkinRedDotReqDB, global::Battle.Grpc.SSCommonRes>(serviceImpl.SSUpdatePartnerSkinRedDot));
    }

  }
}
#endregion
