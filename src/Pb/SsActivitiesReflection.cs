/*
 * Builds the protobuf reflection descriptor for the activities schema once and exposes it through
 * a single static property. The static constructor turns embedded Base64 text into descriptor
 * bytes. It then hands those bytes to the protobuf runtime, together with a table that ties each
 * message in the schema to its C# class, its parser and its property names. The table covers 29
 * message classes for login, questionnaire and token activities. Every request and response class
 * in it carries Uid, and every response also has Code and Message. No other state is kept.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pb {

  /// <summary>Holder for reflection information generated from ss_activities.proto</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static partial class SsActivitiesReflection {

    #region Descriptor
    /// <summary>
    /// Holds the descriptor built by the static constructor. The code here assigns it only there,
    /// so after type initialization it keeps pointing at the same FileDescriptor instance for the
    /// life of the type.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Reading this property is a static member access, so C# runs the static constructor first.
    /// Callers therefore get the built descriptor and never see the field before it is set. If the
    /// build threw, this access throws TypeInitializationException instead, and every later access
    /// to the class throws the same way.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the shared instance without rebuilding it. Every caller gets the same descriptor
      // object and, through it, the same message descriptors.
      get { return descriptor; }
    }

    /// <summary>
    /// String.Concat joins the Base64 chunks in the order written, and the result is decoded into
    /// one byte array holding the serialized schema. Only the joined text matters, not where the
    /// literals are split. Editing, dropping or reordering a chunk changes the decoded bytes, so
    /// either the Base64 decode fails or the descriptor build below fails, and type initialization
    /// throws. These bytes and the type table in the next step must describe the same messages, so
    /// changing one without the other breaks the link between schema and classes.
    /// </summary>
    static SsActivitiesReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNzc19hY3Rpdml0aWVzLnByb3RvEgJwYiI7ChhTU1JlY29yZExvZ2luQWN0",
            "aXZpdHlSZXESCwoDdWlkGAEgASgDEhIKCmxvZ2luX3RpbWUYAiABKAMiRgoY",
            "U1NSZWNvcmRMb2dpbkFjdGl2aXR5UmVzEgsKA3VpZBgBIAEoAxIMCgRjb2Rl",
            "GAIgASgFEg8KB21lc3NhZ2UYAyABKAkixAEKGFNTUmVjb3JkVG9rZW5Qcm9n",
            "cmVzc1JlcRILCgN1aWQYASABKAMSQQoLaXRlbV9jb3VudHMYAiADKAsyLC5w",
            "Yi5TU1JlY29yZFRva2VuUHJvZ3Jlc3NSZXEuSXRlbUNvdW50c0VudHJ5EhAK",
            "CGV2ZW50X2lkGAMgASgJEhMKC29jY3VycmVkX2F0GAQgASgDGjEKD0l0ZW1D",
            "b3VudHNFbnRyeRILCgNrZXkYASABKAUSDQoFdmFsdWUYAiABKAU6AjgBIkYK",
            "GFNTUmVjb3JkVG9rZW5Qcm9ncmVzc1JlcxILCgN1aWQYASABKAMSDAoEY29k",
            "ZRgCIAEoBRIPCgdtZXNzYWdlGAMgASgJIpwBChlTU1F1ZXN0aW9ubmFpcmVB",
            "Y3Rpdml0eURCEgsKA3VpZBgBIAEoAxITCgthY3Rpdml0eV9pZBgCIAEoBRIP",
            "Cgd2aXNpdGVkGAMgASgFEg8KB2NsYWltZWQYBCABKAUSEgoKdmlzaXRfdGlt",
            "ZRgFIAEoAxISCgpjbGFpbV90aW1lGAYgASgDEhMKC3VwZGF0ZV90aW1lGAcg",
            "ASgDIk8KHlNTU2V0UXVlc3Rpb25uYWlyZVZpc2l0ZWRSZXFEQhILCgN1aWQY",
            "ASABKAMSEwoLYWN0aXZpdHlfaWQYAiABKAUSCwoDbm93GAMgASgDInkKHlNT",
            "U2V0UXVlc3Rpb25uYWlyZVZpc2l0ZWRSZXNEQhILCgN1aWQYASABKAMSDAoE",
            "Y29kZRgCIAEoBRIPCgdtZXNzYWdlGAMgASgJEisKBGluZm8YBCABKAsyHS5w",
            "Yi5TU1F1ZXN0aW9ubmFpcmVBY3Rpdml0eURCIlAKH1NTQ2xhaW1RdWVzdGlv",
            "bm5haXJlUmV3YXJkUmVxREISCwoDdWlkGAEgASgDEhMKC2FjdGl2aXR5X2lk",
            "GAIgASgFEgsKA25vdxgDIAEoAyJ6Ch9TU0NsYWltUXVlc3Rpb25uYWlyZVJl",
            "d2FyZFJlc0RCEgsKA3VpZBgBIAEoAxIMCgRjb2RlGAIgASgFEg8KB21lc3Nh",
            "Z2UYAyABKAkSKwoEaW5mbxgEIAEoCzIdLnBiLlNTUXVlc3Rpb25uYWlyZUFj",
            "dGl2aXR5REIiRQogU1NMaXN0UXVlc3Rpb25uYWlyZVVzZXJEYXRhUmVxREIS",
            "CwoDdWlkGAEgASgDEhQKDGFjdGl2aXR5X2lkcxgCIAMoBSJ8CiBTU0xpc3RR",
            "dWVzdGlvbm5haXJlVXNlckRhdGFSZXNEQhILCgN1aWQYASABKAMSDAoEY29k",
            "ZRgCIAEoBRIPCgdtZXNzYWdlGAMgASgJEiwKBWl0ZW1zGAQgAygLMh0ucGIu",
            "U1NRdWVzdGlvbm5haXJlQWN0aXZpdHlEQiKrAQoRU1NMb2dpbkFjdGl2aXR5",
            "REISCwoDdWlkGAEgASgDEhMKC2FjdGl2aXR5X2lkGAIgASgFEhcKD2xvZ2lu",
            "X2RheV9jb3VudBgDIAEoBRIZChFjbGFpbWVkX2RheV9jb3VudBgEIAEoBRIX",
            "Cg9sYXN0X2xvZ2luX3RpbWUYBSABKAMSEgoKY3JlYXRlZF9hdBgGIAEoAxIT",
            "Cgt1cGRhdGVfdGltZRgHIAEoAyJvChpTU1JlY29yZExvZ2luQWN0aXZpdHlS",
            "ZXFEQhILCgN1aWQYASABKAMSEwoLYWN0aXZpdHlfaWQYAiABKAUSEgoKbG9n",
            "aW5fdGltZRgDIAEoAxIbChNtYXhfbG9naW5fZGF5X2NvdW50GAQgASgFIm0K",
            "GlNTUmVjb3JkTG9naW5BY3Rpdml0eVJlc0RCEgsKA3VpZBgBIAEoAxIMCgRj",
            "b2RlGAIgASgFEg8KB21lc3NhZ2UYAyABKAkSIwoEaW5mbxgEIAEoCzIVLnBi",
            "LlNTTG9naW5BY3Rpdml0eURCImYKH1NTQ2xhaW1Mb2dpbkFjdGl2aXR5UmV3",
            "YXJkUmVxREISCwoDdWlkGAEgASgDEhMKC2FjdGl2aXR5X2lkGAIgASgFEhQK",
            "DGNsYWltX3RvX2RheRgDIAEoBRILCgNub3cYBCABKAMisAEKH1NTQ2xhaW1M",
            "b2dpbkFjdGl2aXR5UmV3YXJkUmVzREISCwoDdWlkGAEgASgDEgwKBGNvZGUY",
            "AiABKAUSDwoHbWVzc2FnZRgDIAEoCRIjCgRpbmZvGAQgASgLMhUucGIuU1NM",
            "b2dpbkFjdGl2aXR5REISHQoVb2xkX2NsYWltZWRfZGF5X2NvdW50GAUgASgF",
            "Eh0KFW5ld19jbGFpbWVkX2RheV9jb3VudBgGIAEoBSJFCiBTU0xpc3RMb2dp",
            "bkFjdGl2aXR5VXNlckRhdGFSZXFEQhILCgN1aWQYASABKAMSFAoMYWN0aXZp",
            "dHlfaWRzGAIgAygFInQKIFNTTGlzdExvZ2luQWN0aXZpdHlVc2VyRGF0YVJl",
            "c0RCEgsKA3VpZBgBIAEoAxIMCgRjb2RlGAIgASgFEg8KB21lc3NhZ2UYAyAB",
            "KAkSJAoFaXRlbXMYBCADKAsyFS5wYi5TU0xvZ2luQWN0aXZpdHlEQiJHCh1T",
            "U1Rva2VuQWN0aXZpdHlQcm9ncmVzc0l0ZW1EQhIPCgdpdGVtX2lkGAEgASgF",
            "EhUKDWN1cnJlbnRfY291bnQYAiABKAUiegoeU1NUb2tlbkFjdGl2aXR5RGFp",
            "bHlQcm9ncmVzc0RCEhEKCWRheV9zdGFydBgBIAEoAxIwCgVpdGVtcxgCIAMo",
            "CzIhLnBiLlNTVG9rZW5BY3Rpdml0eVByb2dyZXNzSXRlbURCEhMKC3VwZGF0",
            "ZV90aW1lGAMgASgDIrABChVTU1Rva2VuQWN0aXZpdHlVc2VyREISCwoDdWlk",
            "GAEgASgDEhMKC2FjdGl2aXR5X2lkGAIgASgFEhAKCHRhc2tfaWRzGAMgAygF",
            "EjoKDmRhaWx5X3Byb2dyZXNzGAQgASgLMiIucGIuU1NUb2tlbkFjdGl2aXR5",
            "RGFpbHlQcm9ncmVzc0RCEhIKCmNyZWF0ZWRfYXQYBSABKAMSEwoLdXBkYXRl",
            "X3RpbWUYBiABKAMiRQogU1NMb2FkVG9rZW5BY3Rpdml0eVVzZXJEYXRhUmVx",
            "REISCwoDdWlkGAEgASgDEhQKDGFjdGl2aXR5X2lkcxgCIAMoBSJ4CiBTU0xv",
            "YWRUb2tlbkFjdGl2aXR5VXNlckRhdGFSZXNEQhILCgN1aWQYASABKAMSDAoE",
            "Y29kZRgCIAEoBRIPCgdtZXNzYWdlGAMgASgJEigKBWl0ZW1zGAQgAygLMhku",
            "cGIuU1NUb2tlbkFjdGl2aXR5VXNlckRCIl8KHFNTU2V0VG9rZW5BY3Rpdml0",
            "eVRhc2tzUmVxREISCwoDdWlkGAEgASgDEhMKC2FjdGl2aXR5X2lkGAIgASgF",
            "EhAKCHRhc2tfaWRzGAMgAygFEgsKA25vdxgEIAEoAyJzChxTU1NldFRva2Vu",
            "QWN0aXZpdHlUYXNrc1Jlc0RCEgsKA3VpZBgBIAEoAxIMCgRjb2RlGAIgASgF",
            "Eg8KB21lc3NhZ2UYAyABKAkSJwoEaW5mbxgEIAEoCzIZLnBiLlNTVG9rZW5B",
            "Y3Rpdml0eVVzZXJEQiJ8CiJTU1Vwc2VydFRva2VuQWN0aXZpdHlQcm9ncmVz",
            "c1JlcURCEgsKA3VpZBgBIAEoAxITCgthY3Rpdml0eV9pZBgCIAEoBRI0Cghw",
            "cm9ncmVzcxgDIAEoCzIiLnBiLlNTVG9rZW5BY3Rpdml0eURhaWx5UHJvZ3Jl",
            "c3NEQiJ2CiJTU1Vwc2VydFRva2VuQWN0aXZpdHlQcm9ncmVzc1Jlc0RCEgsK",
            "A3VpZBgBIAEoAxITCgthY3Rpdml0eV9pZBgCIAEoBRIMCgRjb2RlGAMgASgF",
            "Eg8KB21lc3NhZ2UYBCABKAkSDwoHYXBwbGllZBgFIAEoCCJCCh5TU0RlbGV0",
            "ZVRva2VuQWN0aXZpdHlVc2VyUmVxREISCwoDdWlkGAEgASgDEhMKC2FjdGl2",
            "aXR5X2lkGAIgASgFImEKHlNTRGVsZXRlVG9rZW5BY3Rpdml0eVVzZXJSZXNE",
            "QhILCgN1aWQYASABKAMSEwoLYWN0aXZpdHlfaWQYAiABKAUSDAoEY29kZRgD",
            "IAEoBRIPCgdtZXNzYWdlGAQgASgJMr0BCg1BY3Rpdml0aWVzQXBpElUKFVNT",
            "UmVjb3JkTG9naW5BY3Rpdml0eRIcLnBiLlNTUmVjb3JkTG9naW5BY3Rpdml0",
            "eVJlcRocLnBiLlNTUmVjb3JkTG9naW5BY3Rpdml0eVJlcyIAElUKFVNTUmVj",
            "b3JkVG9rZW5Qcm9ncmVzcxIcLnBiLlNTUmVjb3JkVG9rZW5Qcm9ncmVzc1Jl",
            "cRocLnBiLlNTUmVjb3JkVG9rZW5Qcm9ncmVzc1JlcyIAMqYICgxBY3Rpdml0",
            "aWVzREISZQoZU1NTZXRRdWVzdGlvbm5haXJlVmlzaXRlZBIiLnBiLlNTU2V0",
            "UXVlc3Rpb25uYWlyZVZpc2l0ZWRSZXFEQhoiLnBiLlNTU2V0UXVlc3Rpb25u",
            "YWlyZVZpc2l0ZWRSZXNEQiIAEmgKGlNTQ2xhaW1RdWVzdGlvbm5haXJlUmV3",
            "YXJkEiMucGIuU1NDbGFpbVF1ZXN0aW9ubmFpcmVSZXdhcmRSZXFEQhojLnBi",
            "LlNTQ2xhaW1RdWVzdGlvbm5haXJlUmV3YXJkUmVzREIiABJZChVTU1JlY29y",
            "ZExvZ2luQWN0aXZpdHkSHi5wYi5TU1JlY29yZExvZ2luQWN0aXZpdHlSZXFE",
            "QhoeLnBiLlNTUmVjb3JkTG9naW5BY3Rpdml0eVJlc0RCIgASaAoaU1NDbGFp",
            "bUxvZ2luQWN0aXZpdHlSZXdhcmQSIy5wYi5TU0NsYWltTG9naW5BY3Rpdml0",
            "eVJld2FyZFJlcURCGiMucGIuU1NDbGFpbUxvZ2luQWN0aXZpdHlSZXdhcmRS",
            "ZXNEQiIAEmsKG1NTTGlzdFF1ZXN0aW9ubmFpcmVVc2VyRGF0YRIkLnBiLlNT",
            "TGlzdFF1ZXN0aW9ubmFpcmVVc2VyRGF0YVJlcURCGiQucGIuU1NMaXN0UXVl",
            "c3Rpb25uYWlyZVVzZXJEYXRhUmVzREIiABJrChtTU0xpc3RMb2dpbkFjdGl2",
            "aXR5VXNlckRhdGESJC5wYi5TU0xpc3RMb2dpbkFjdGl2aXR5VXNlckRhdGFS",
            "ZXFEQhokLnBiLlNTTGlzdExvZ2luQWN0aXZpdHlVc2VyRGF0YVJlc0RCIgAS",
            "awobU1NMb2FkVG9rZW5BY3Rpdml0eVVzZXJEYXRhEiQucGIuU1NMb2FkVG9r",
            "ZW5BY3Rpdml0eVVzZXJEYXRhUmVxREIaJC5wYi5TU0xvYWRUb2tlbkFjdGl2",
            "aXR5VXNlckRhdGFSZXNEQiIAEl8KF1NTU2V0VG9rZW5BY3Rpdml0eVRhc2tz",
            "EiAucGIuU1NTZXRUb2tlbkFjdGl2aXR5VGFza3NSZXFEQhogLnBiLlNTU2V0",
            "VG9rZW5BY3Rpdml0eVRhc2tzUmVzREIiABJxCh1TU1Vwc2VydFRva2VuQWN0",
            "aXZpdHlQcm9ncmVzcxImLnBiLlNTVXBzZXJ0VG9rZW5BY3Rpdml0eVByb2dy",
            "ZXNzUmVxREIaJi5wYi5TU1Vwc2VydFRva2VuQWN0aXZpdHlQcm9ncmVzc1Jl",
            "c0RCIgASZQoZU1NEZWxldGVUb2tlbkFjdGl2aXR5VXNlchIiLnBiLlNTRGVs",
            "ZXRlVG9rZW5BY3Rpdml0eVVzZXJSZXFEQhoiLnBiLlNTRGVsZXRlVG9rZW5B",
            "Y3Rpdml0eVVzZXJSZXNEQiIAQgZaBC4vcGJiBnByb3RvMw=="));
      // The empty FileDescriptor array builds this schema with no other descriptor files as
      // dependencies. The outer GeneratedClrTypeInfo passes null for top-level enums and
      // extensions. Each inner entry passes null for oneof names, nested enums, extensions and
      // nested types. The one exception is SSRecordTokenProgressReq, whose single nested slot is
      // null because that nested message has no C# class of its own. Inner entries pair with the
      // schema's messages by position, and each property name pairs with the field at the same
      // index. For example, SSClaimLoginActivityRewardResDB binds six names, Uid through
      // NewClaimedDayCount, to fields 0 through 5 in order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSRecordLoginActivityReq), global::Pb.SSRecordLoginActivityReq.Parser, new[]{ "Uid", "LoginTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSRecordLoginActivityRes), global::Pb.SSRecordLoginActivityRes.Parser, new[]{ "Uid", "Code", "Message" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSRecordTokenProgressReq), global::Pb.SSRecordTokenProgressReq.Parser, new[]{ "Uid", "ItemCounts", "EventId", "OccurredAt" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSRecordTokenProgressRes), global::Pb.SSRecordTokenProgressRes.Parser, new[]{ "Uid", "Code", "Message" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSQuestionnaireActivityDB), global::Pb.SSQuestionnaireActivityDB.Parser, new[]{ "Uid", "ActivityId", "Visited", "Claimed", "VisitTime", "ClaimTime", "UpdateTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSSetQuestionnaireVisitedReqDB), global::Pb.SSSetQuestionnaireVisitedReqDB.Parser, new[]{ "Uid", "ActivityId", "Now" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSSetQuestionnaireVisitedResDB), global::Pb.SSSetQuestionnaireVisitedResDB.Parser, new[]{ "Uid", "Code", "Message", "Info" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSClaimQuestionnaireRewardReqDB), global::Pb.SSClaimQuestionnaireRewardReqDB.Parser, new[]{ "Uid", "ActivityId", "Now" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSClaimQuestionnaireRewardResDB), global::Pb.SSClaimQuestionnaireRewardResDB.Parser, new[]{ "Uid", "Code", "Message", "Info" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSListQuestionnaireUserDataReqDB), global::Pb.SSListQuestionnaireUserDataReqDB.Parser, new[]{ "Uid", "ActivityIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSListQuestionnaireUserDataResDB), global::Pb.SSListQuestionnaireUserDataResDB.Parser, new[]{ "Uid", "Code", "Message", "Items" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSLoginActivityDB), global::Pb.SSLoginActivityDB.Parser, new[]{ "Uid", "ActivityId", "LoginDayCount", "ClaimedDayCount", "LastLoginTime", "CreatedAt", "UpdateTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSRecordLoginActivityReqDB), global::Pb.SSRecordLoginActivityReqDB.Parser, new[]{ "Uid", "ActivityId", "LoginTime", "MaxLoginDayCount" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSRecordLoginActivityResDB), global::Pb.SSRecordLoginActivityResDB.Parser, new[]{ "Uid", "Code", "Message", "Info" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSClaimLoginActivityRewardReqDB), global::Pb.SSClaimLoginActivityRewardReqDB.Parser, new[]{ "Uid", "ActivityId", "ClaimToDay", "Now" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSClaimLoginActivityRewardResDB), global::Pb.SSClaimLoginActivityRewardResDB.Parser, new[]{ "Uid", "Code", "Message", "Info", "OldClaimedDayCount", "NewClaimedDayCount" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSListLoginActivityUserDataReqDB), global::Pb.SSListLoginActivityUserDataReqDB.Parser, new[]{ "Uid", "ActivityIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSListLoginActivityUserDataResDB), global::Pb.SSListLoginActivityUserDataResDB.Parser, new[]{ "Uid", "Code", "Message", "Items" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSTokenActivityProgressItemDB), global::Pb.SSTokenActivityProgressItemDB.Parser, new[]{ "ItemId", "CurrentCount" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSTokenActivityDailyProgressDB), global::Pb.SSTokenActivityDailyProgressDB.Parser, new[]{ "DayStart", "Items", "UpdateTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSTokenActivityUserDB), global::Pb.SSTokenActivityUserDB.Parser, new[]{ "Uid", "ActivityId", "TaskIds", "DailyProgress", "CreatedAt", "UpdateTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSLoadTokenActivityUserDataReqDB), global::Pb.SSLoadTokenActivityUserDataReqDB.Parser, new[]{ "Uid", "ActivityIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSLoadTokenActivityUserDataResDB), global::Pb.SSLoadTokenActivityUserDataResDB.Parser, new[]{ "Uid", "Code", "Message", "Items" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSSetTokenActivityTasksReqDB), global::Pb.SSSetTokenActivityTasksReqDB.Parser, new[]{ "Uid", "ActivityId", "TaskIds", "Now" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSSetTokenActivityTasksResDB), global::Pb.SSSetTokenActivityTasksResDB.Parser, new[]{ "Uid", "Code", "Message", "Info" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSUpsertTokenActivityProgressReqDB), global::Pb.SSUpsertTokenActivityProgressReqDB.Parser, new[]{ "Uid", "ActivityId", "Progress" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSUpsertTokenActivityProgressResDB), global::Pb.SSUpsertTokenActivityProgressResDB.Parser, new[]{ "Uid", "ActivityId", "Code", "Message", "Applied" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSDeleteTokenActivityUserReqDB), global::Pb.SSDeleteTokenActivityUserReqDB.Parser, new[]{ "Uid", "ActivityId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pb.SSDeleteTokenActivityUserResDB), global::Pb.SSDeleteTokenActivityUserResDB.Parser, new[]{ "Uid", "ActivityId", "Code", "Message" }, null, null, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  #endregion
}

#endregion Designer generated code
