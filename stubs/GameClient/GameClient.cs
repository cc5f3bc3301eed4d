// Stands in for the game client: a Mirror client with typed commands (connect, join a room with a uid, call a
// [Command] of a spawned object by name with arguments of any type, list the spawned objects) that prints the match
// answers, spawns, SyncVar and SyncObject changes and RPCs (with their arguments) it receives. Run its commands and
// frames on the player loop's thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Battle;
using Mirror;
using UnityEngine;

namespace GameClientStandIn
{
    public class GameClient
    {
        /// <summary>
        /// The objects a spawn message can name (its assetId) and the components they carry: the room
        /// object, and the prefabs the server spawns from (Data/Prefabs, as JalveDex.EntityManager reads
        /// them: the player object, NPCs (Npc.AssetId), chests, skill entities).
        /// </summary>
        static readonly Dictionary<uint, Type[]> s_prefabs = new Dictionary<uint, Type[]>
        {
            { 1, new[] { typeof(BattleRoomNetworkEntity) } }, // BattleRoomManager.RoomAssetId
        };

        /// <summary>The components whose state the owning client writes, by asset id.</summary>
        static readonly Dictionary<uint, Type[]> s_clientToServer = new Dictionary<uint, Type[]>();

        /// <summary>What each asset id is: the room, else its prefab's name.</summary>
        static readonly Dictionary<uint, string> s_kinds = new Dictionary<uint, string> { { 1, "BattleRoom" } };

        static GameClient()
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Data", "Prefabs");
            if (!Directory.Exists(dir)) return;
            foreach (string file in Directory.GetFiles(dir, "*.prefab"))
            {
                var (assetId, parts, clientToServer, _) = JalveDex.EntityManager.Prefab(Path.GetFileNameWithoutExtension(file));
                if (assetId == 0) continue;
                s_prefabs[assetId] = parts.Where(t => t != typeof(NetworkIdentity)).ToArray();
                s_clientToServer[assetId] = clientToServer;
                s_kinds[assetId] = Path.GetFileNameWithoutExtension(file);
            }
        }

        static readonly MethodInfo s_invoke = typeof(NetworkBehaviour).GetMethod("Invoke", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly MethodInfo s_readValue = typeof(NetworkBehaviour).GetMethod("ReadValue", BindingFlags.Static | BindingFlags.NonPublic);

        readonly TextWriter m_out;
        readonly Dictionary<string, string> m_syncVars = new Dictionary<string, string>();
        readonly HashSet<uint> m_spawned = new HashSet<uint>();
        readonly HashSet<string> m_muted = new HashSet<string>();

        /// <summary>The match answers received, oldest first.</summary>
        public readonly List<ClientMatchMessage> MatchAnswers = new List<ClientMatchMessage>();

        public GameClient(TextWriter output) => m_out = output;

        public const string Usage = "connect [host:port] | join roomId uid | list | cmd [netId] name [args...] | set Component.field value | mute Component.field | disconnect";

        /// <summary>
        /// One command (see Usage). A cmd goes to the object netId names, else to the first spawned object
        /// (the local player first) that has the [Command]; an argument is a number, a word (an enum's
        /// name), values in a row (an array or list: 1,2,3; a struct: its fields in order, a Vector3 1,0,2)
        /// or JSON (an object by field names, an array; a struct inside may be an array of its fields).
        /// </summary>
        public void Command(string line)
        {
            string[] words = Split(line);
            if (words.Length == 0) return;
            switch (words[0])
            {
                case "connect":
                    string[] addr = (words.Length > 1 ? words[1] : "127.0.0.1:7777").Split(':');
                    Connect(addr[0], int.Parse(addr[1]));
                    break;
                case "join":
                    NetworkClient.Send(new ServerMatchMessage { serverMatchOperation = ServerMatchOperation.Join, matchId = words[1], uid = long.Parse(words[2]) });
                    break;
                case "cmd":
                    bool named = uint.TryParse(words[1], out uint netId);
                    SendCommand(named ? netId : (uint?)null, words[named ? 2 : 1], words.Skip(named ? 3 : 2).ToArray());
                    break;
                case "list":
                    foreach (NetworkIdentity identity in NetworkClient.spawned.Values.Where(i => i != null).OrderBy(i => i.netId))
                        m_out.WriteLine($"[GameClient] netId={identity.netId} {Kind(identity)} pos={identity.transform.position}{(identity.isLocalPlayer ? " (local player)" : "")}");
                    break;
                case "set":
                    SetState(words[1], words[2]);
                    break;
                case "mute":
                    m_muted.Add(words[1]);
                    break;
                case "disconnect":
                    NetworkClient.Disconnect();
                    break;
                default:
                    throw new ArgumentException("commands: " + Usage);
            }
        }

        void Connect(string host, int port)
        {
            NetworkClient.OnConnectedEvent = () => m_out.WriteLine($"[GameClient] connected to {host}:{port}");
            NetworkClient.OnDisconnectedEvent = () => m_out.WriteLine("[GameClient] disconnected");
            foreach (var prefab in s_prefabs)
            {
                uint assetId = prefab.Key;
                NetworkClient.RegisterSpawnHandler(assetId, msg => Spawn(assetId, msg), go => UnityEngine.Object.Destroy(go));
            }
            NetworkClient.Connect(host, port);
            NetworkClient.RegisterHandler<ClientMatchMessage>(msg =>
            {
                MatchAnswers.Add(msg);
                m_out.WriteLine($"[GameClient] match {msg.clientMatchOperation} room={msg.matchId} {msg.errorMessage}");
                // in the room: ready for its objects
                if (msg.clientMatchOperation == ClientMatchOperation.Joined && !NetworkClient.ready) NetworkClient.Ready();
            });
            NetworkClient.RegisterHandler<RpcMessage>(OnRpc);
        }

        static GameObject Spawn(uint assetId, SpawnMessage msg)
        {
            var go = new GameObject($"asset{assetId}");
            go.AddComponent<NetworkIdentity>().assetId = assetId;
            foreach (Type type in s_prefabs[assetId]) go.AddComponent(type);
            if (s_clientToServer.TryGetValue(assetId, out Type[] clientToServer))
                foreach (Type type in clientToServer) ((NetworkBehaviour)go.GetComponent(type)).syncDirection = SyncDirection.ClientToServer;
            return go;
        }

        void OnRpc(RpcMessage msg)
        {
            if (!NetworkClient.spawned.TryGetValue(msg.netId, out NetworkIdentity identity) || identity == null || msg.componentIndex >= identity.NetworkBehaviours.Length) return;
            NetworkBehaviour component = identity.NetworkBehaviours[msg.componentIndex];
            MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => (m.IsDefined(typeof(ClientRpcAttribute)) || m.IsDefined(typeof(TargetRpcAttribute))) && NetworkMessages.GetId(m.Name) == msg.functionHash);
            string args = "";
            try
            {
                var reader = new NetworkReader(msg.payload);
                args = string.Join(", ", method?.GetParameters().Where(p => !typeof(NetworkConnection).IsAssignableFrom(p.ParameterType))
                    .Select(p => p.Name + "=" + Format(s_readValue.Invoke(null, new object[] { reader, p.ParameterType }))) ?? new string[0]);
            }
            catch (TargetInvocationException e) { args = "unreadable: " + e.InnerException?.Message; }
            m_out.WriteLine($"[GameClient] rpc {component.GetType().Name}.{method?.Name ?? msg.functionHash.ToString()}({args}) netId={msg.netId}");
            s_invoke.Invoke(component, new object[] { msg.functionHash, typeof(ClientRpcAttribute), msg.payload, null, typeof(TargetRpcAttribute) });
        }

        void SendCommand(uint? netId, string name, string[] args)
        {
            IEnumerable<NetworkIdentity> identities = NetworkClient.spawned.Values.Where(i => i != null && (netId == null || i.netId == netId)).OrderByDescending(i => i.isLocalPlayer);
            foreach (NetworkBehaviour component in identities.SelectMany(i => i.NetworkBehaviours))
            {
                MethodInfo method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null || !method.IsDefined(typeof(CommandAttribute))) continue;
                // the sender parameter stays null; on a client, calling a [Command] sends it to the server
                int next = 0;
                // an argument not given: its default, else its type's zero
                object[] values = method.GetParameters().Select(p => typeof(NetworkConnection).IsAssignableFrom(p.ParameterType) ? null
                    : next < args.Length ? Parse(args[next++], p.ParameterType)
                    : p.HasDefaultValue ? p.DefaultValue : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
                method.Invoke(component, values);
                m_out.WriteLine($"[GameClient] cmd {component.GetType().Name}.{name}({string.Join(", ", values.Select(v => Format(v)))}) netId={component.netId}");
                return;
            }
            m_out.WriteLine($"[GameClient] no spawned object{(netId != null ? " netId=" + netId : "")} has a [Command] {name}");
        }

        /// <summary>
        /// Sets a field of a component of the local player's object (state it syncs to the server,
        /// as a client-to-server SyncVar: e.g. PartnerNetworkEntityUp.m_clientState CreatePartner).
        /// </summary>
        void SetState(string target, string value)
        {
            string[] parts = target.Split('.');
            NetworkIdentity player = NetworkClient.spawned.Values.FirstOrDefault(i => i != null && i.isLocalPlayer);
            NetworkBehaviour component = player?.NetworkBehaviours.FirstOrDefault(b => b.GetType().Name == parts[0]);
            FieldInfo field = component?.GetType().GetField(parts[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (field == null)
            {
                m_out.WriteLine($"[GameClient] the local player has no {target}");
                return;
            }
            field.SetValue(component, Parse(value, field.FieldType));
            m_out.WriteLine($"[GameClient] set {target} = {value} netId={component.netId}");
        }

        static string Kind(NetworkIdentity identity) => s_kinds.TryGetValue(identity.assetId, out string kind) ? kind : "asset" + identity.assetId;

        /// <summary>The words of a line; a JSON value ({...}, [...], "...") stays one word.</summary>
        static string[] Split(string line)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            int depth = 0;
            bool quoted = false;
            foreach (char c in line)
            {
                if (c == '"') quoted = !quoted;
                else if (!quoted && (c == '{' || c == '[')) depth++;
                else if (!quoted && (c == '}' || c == ']')) depth--;
                if (c == ' ' && depth == 0 && !quoted)
                {
                    if (word.Length > 0) words.Add(word.ToString());
                    word.Clear();
                }
                else word.Append(c);
            }
            if (word.Length > 0) words.Add(word.ToString());
            return words.ToArray();
        }

        static object Parse(string text, Type type)
        {
            if (text.StartsWith("{") || text.StartsWith("["))
            {
                using JsonDocument json = JsonDocument.Parse(text);
                return FromJson(json.RootElement, type);
            }
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(string)) return text;
            if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            // values in a row: an array's or list's items, a struct's or class's fields in order
            string[] parts = text.Split(',');
            Type item = ItemType(type);
            if (item != null) return MakeList(type, parts.Select(p => Parse(p, item)));
            object value = Activator.CreateInstance(type);
            FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
            for (int i = 0; i < parts.Length && i < fields.Length; i++) fields[i].SetValue(value, Parse(parts[i], fields[i].FieldType));
            return value;
        }

        static object FromJson(JsonElement json, Type type)
        {
            if (json.ValueKind == JsonValueKind.Null) return null;
            Type item = ItemType(type);
            if (item != null && json.ValueKind == JsonValueKind.Array) return MakeList(type, json.EnumerateArray().Select(e => FromJson(e, item)));
            if (json.ValueKind == JsonValueKind.Object || json.ValueKind == JsonValueKind.Array)
            {
                object value = Activator.CreateInstance(type);
                FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
                if (json.ValueKind == JsonValueKind.Array)
                    foreach (var (element, field) in json.EnumerateArray().Zip(fields)) field.SetValue(value, FromJson(element, field.FieldType));
                else
                    foreach (JsonProperty property in json.EnumerateObject())
                    {
                        FieldInfo field = fields.FirstOrDefault(f => f.Name == property.Name) ?? throw new ArgumentException($"{type.Name} has no field {property.Name}");
                        field.SetValue(value, FromJson(property.Value, field.FieldType));
                    }
                return value;
            }
            return Parse(json.ValueKind == JsonValueKind.String ? json.GetString() : json.GetRawText(), type);
        }

        static Type ItemType(Type type) =>
            type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;

        static object MakeList(Type type, IEnumerable<object> items)
        {
            object[] values = items.ToArray();
            if (type.IsArray)
            {
                Array array = Array.CreateInstance(type.GetElementType(), values.Length);
                for (int i = 0; i < values.Length; i++) array.SetValue(values[i], i);
                return array;
            }
            var list = (IList)Activator.CreateInstance(type);
            foreach (object value in values) list.Add(value);
            return list;
        }

        /// <summary>After each frame: prints the objects spawned and gone, and the SyncVars and SyncObjects that changed.</summary>
        public void AfterFrame()
        {
            foreach (var pair in NetworkClient.spawned)
            {
                if (pair.Value == null) continue;
                if (m_spawned.Add(pair.Key))
                    m_out.WriteLine($"[GameClient] spawn netId={pair.Key} {Kind(pair.Value)}: {string.Join(",", pair.Value.NetworkBehaviours.Select(b => b.GetType().Name))}{(pair.Value.isLocalPlayer ? " (local player)" : "")}");
                foreach (NetworkBehaviour component in pair.Value.NetworkBehaviours)
                {
                    foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(f => f.IsDefined(typeof(SyncVarAttribute)) || typeof(SyncObject).IsAssignableFrom(f.FieldType)))
                    {
                        if (m_muted.Contains($"{component.GetType().Name}.{field.Name}")) continue;
                        string key = $"{pair.Key}.{component.GetType().Name}.{field.Name}";
                        string value = Format(field.GetValue(component), 0);
                        if (m_syncVars.TryGetValue(key, out string old) && old == value) continue;
                        m_syncVars[key] = value;
                        m_out.WriteLine($"[GameClient] syncvar netId={pair.Key} {component.GetType().Name}.{field.Name} = {Cut(value)}");
                    }
                }
            }
            foreach (uint netId in m_spawned.Where(id => !NetworkClient.spawned.ContainsKey(id)).ToArray())
            {
                m_spawned.Remove(netId);
                m_out.WriteLine($"[GameClient] unspawn netId={netId}");
            }
        }

        /// <summary>
        /// A value as text: a number or word as it is, a list's items, a dictionary's pairs, the engine's
        /// values (Vector3, ...) as they print, the game's objects as their public fields that are set (a SyncObject: its
        /// properties); past 2000 characters it is cut.
        /// </summary>
        static string Format(object value) => Cut(Format(value, 0));

        static string Cut(string text) => text.Length > 2000 ? text.Substring(0, 2000) + "..." : text;

        static string Format(object value, int depth)
        {
            switch (value)
            {
                case null:
                    return "null";
                case string text:
                    return text;
                case var _ when value.GetType().IsPrimitive || value is decimal:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                case IDictionary dictionary:
                    return "{" + string.Join(", ", dictionary.Keys.Cast<object>().Select(k => Format(k, depth + 1) + ": " + Format(dictionary[k], depth + 1))) + "}";
                case IEnumerable list:
                    return "[" + string.Join(", ", list.Cast<object>().Select(v => Format(v, depth + 1))) + "]";
            }
            Type type = value.GetType();
            if (type.IsEnum || type.Namespace == "UnityEngine" || depth > 2) return value.ToString();
            // a SyncObject (a weapon slot, the store, the mystery chest) shows its state by its properties, plain values first
            var fields = (value is SyncObject
                    ? type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(p => p.GetIndexParameters().Length == 0)
                        .OrderBy(p => !p.PropertyType.IsValueType).Select(p => (p.Name, value: p.GetValue(value)))
                    : type.GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => (f.Name, value: f.GetValue(value))))
                .Where(f => f.value != null && !(f.value.GetType().IsValueType && f.value.Equals(Activator.CreateInstance(f.value.GetType()))));
            return "{" + string.Join(", ", fields.Select(f => f.Name + "=" + Format(f.value, depth + 1))) + "}";
        }
    }
}
