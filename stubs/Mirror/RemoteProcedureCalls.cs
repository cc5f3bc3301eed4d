// Stand-in for the call plumbing Mirror's weaver writes into [Command]/[ClientRpc]/[TargetRpc] methods: when the
// server or a client starts, every such method of every NetworkBehaviour is patched (Harmony) so that a call on the
// sending side goes over the network instead of running the body there: a [Command] called on a client runs on the
// server's copy, a [ClientRpc] called on the server runs on the observers, a [TargetRpc] on its target connection
// (its first parameter when that is a connection, else the owner). Elsewhere (the receiving side, or an object not
// spawned) the body runs as written.
using System;
using System.Linq;
using System.Reflection;
using HarmonyLib;
using UnityEngine;

namespace Mirror
{
    public static partial class RemoteProcedureCalls
    {
        static bool patched;

        internal static void PatchAll()
        {
            if (patched) return;
            patched = true;
            Harmony harmony = new Harmony("Mirror.RemoteProcedureCalls");
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic) continue;
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type type in types)
                {
                    if (!typeof(NetworkBehaviour).IsAssignableFrom(type) || type.ContainsGenericParameters) continue;
                    foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        string prefix = method.IsDefined(typeof(CommandAttribute), true) ? nameof(CommandPrefix)
                            : method.IsDefined(typeof(ClientRpcAttribute), true) ? nameof(ClientRpcPrefix)
                            : method.IsDefined(typeof(TargetRpcAttribute), true) ? nameof(TargetRpcPrefix)
                            : null;
                        if (prefix == null) continue;
                        try { harmony.Patch(method, prefix: new HarmonyMethod(typeof(RemoteProcedureCalls).GetMethod(prefix, BindingFlags.Static | BindingFlags.NonPublic))); }
                        catch (Exception e) { Debug.LogWarning($"RemoteProcedureCalls: {type.Name}.{method.Name} stays local: {e.Message}"); }
                    }
                }
            }
        }

        static bool CommandPrefix(NetworkBehaviour __instance, MethodBase __originalMethod, object[] __args)
        {
            if (__instance.isServer || !__instance.isClient) return true;
            __instance.SendCommand(__originalMethod, __args);
            return false;
        }

        static bool ClientRpcPrefix(NetworkBehaviour __instance, MethodBase __originalMethod, object[] __args)
        {
            if (!__instance.isServer) return true;
            __instance.SendRpc(__originalMethod, __args);
            return false;
        }

        static bool TargetRpcPrefix(NetworkBehaviour __instance, MethodBase __originalMethod, object[] __args)
        {
            if (!__instance.isServer) return true;
            NetworkConnection target = __args.Length > 0 ? __args[0] as NetworkConnection : null;
            __instance.SendTargetRpc(target, __originalMethod, __args);
            return false;
        }
    }
}
