// Stand-in for Mirror's NetworkBehaviour, in place of the code its weaver writes: [SyncVar] fields and SyncObject
// fields are found by reflection and written through Writer<T>/Reader<T> (all of them, or the dirty ones under a
// dirty mask); a SyncVar is dirty when its Network<field> setter marked it or its value differs from the one last
// sent. A call of a [Command]/[ClientRpc]/[TargetRpc] method is sent (RemoteProcedureCalls) as the method's name hash
// with its parameters written through Writer<T>; the other side finds the method by that hash and reads them back
// through Reader<T>.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Mirror
{
    public partial class NetworkBehaviour : MonoBehaviour
    {
        /// <summary>Which side owns this component's SyncVars and SyncObjects.</summary>
        public SyncDirection syncDirection = SyncDirection.ServerToClient;

        NetworkIdentity identity;
        object[] lastSent;
        SyncObject[] syncObjects;

        protected ulong syncVarDirtyBits;
        protected ulong syncObjectDirtyBits;

        public NetworkIdentity netIdentity => identity != null ? identity : identity = GetComponent<NetworkIdentity>();
        public uint netId => netIdentity != null ? netIdentity.netId : 0;
        public bool isServer => netIdentity != null && netIdentity.isServer;
        public bool isClient => netIdentity != null && netIdentity.isClient;
        public bool isLocalPlayer => netIdentity != null && netIdentity.isLocalPlayer;
        public bool isServerOnly => isServer && !isClient;
        public bool isClientOnly => isClient && !isServer;
        public bool isOwned => netIdentity != null && netIdentity.isOwned;
        public bool authority => isOwned;
        public NetworkConnectionToClient connectionToClient => netIdentity?.connectionToClient;
        public NetworkConnection connectionToServer => netIdentity?.connectionToServer;
        public byte ComponentIndex { get; internal set; }

        public virtual void OnStartServer() { }
        public virtual void OnStopServer() { }
        public virtual void OnStartClient() { }
        public virtual void OnStopClient() { }
        public virtual void OnStartLocalPlayer() { }
        public virtual void OnStartAuthority() { }
        public virtual void OnStopAuthority() { }

        // ---- SyncVars and SyncObjects ----

        /// <summary>What the weaver's Network&lt;field&gt; setters do: set the field, mark it dirty, call the hook.</summary>
        protected void GeneratedSyncVarSetter<T>(T value, ref T field, string fieldName, Action<T, T> onChanged)
        {
            // Takes the field's name in place of a dirty bit worked out ahead of time, and calls
            // the hook on every change on whichever side sets the value. Mirror's setter calls the
            // hook here only on a host, guarded against re-entry, and leaves a client's hooks to
            // deserialization.
            if (EqualityComparer<T>.Default.Equals(value, field)) return;
            T oldValue = field;
            field = value;
            SetSyncVarDirtyBit(1UL << Meta.SyncVarIndex(fieldName));
            onChanged?.Invoke(oldValue, value);
        }

        public void SetSyncVarDirtyBit(ulong dirtyBit) => syncVarDirtyBits |= dirtyBit;

        /// <summary>
        /// This stub has no sync interval: a component is dirty as soon as a bit is set or any
        /// SyncVar differs from the value last sent, so even a field assigned directly, not through
        /// its setter, counts. Mirror looks only at the dirty bits and also waits until
        /// syncInterval has passed since the last sync.
        /// </summary>
        public bool IsDirty()
        {
            InitSyncObjects();
            return syncVarDirtyBits != 0 || syncObjectDirtyBits != 0 || ChangedSyncVars() != 0;
        }

        public void ClearAllDirtyBits()
        {
            syncVarDirtyBits = 0;
            syncObjectDirtyBits = 0;
            InitSyncObjects();
            foreach (SyncObject syncObject in syncObjects) syncObject.ClearChanges();
        }

        /// <summary>Whether this side may change the state: the server for ServerToClient, the owner for ClientToServer.</summary>
        protected bool IsWritable()
        {
            if (netIdentity == null || netIdentity.netId == 0) return true;
            if (isServer) return syncDirection == SyncDirection.ServerToClient;
            return isOwned && syncDirection == SyncDirection.ClientToServer;
        }

        void InitSyncObjects()
        {
            if (syncObjects != null) return;
            syncObjects = Meta.SyncObjectFields.Select(f => (SyncObject)f.GetValue(this)).ToArray();
            for (int i = 0; i < syncObjects.Length; i++)
            {
                ulong bit = 1UL << i;
                syncObjects[i].OnDirty = () => syncObjectDirtyBits |= bit;
                syncObjects[i].IsWritable = IsWritable;
                syncObjects[i].IsRecording = () => netIdentity == null || netIdentity.netId == 0 || !isServer || netIdentity.observers.Count > 0;
                syncObjects[i].OnInitialized();
            }
        }

        ulong ChangedSyncVars()
        {
            if (lastSent == null) return 0;
            ulong mask = 0;
            FieldInfo[] fields = Meta.SyncVarFields;
            for (int i = 0; i < fields.Length; i++)
                if (!Equals(fields[i].GetValue(this), lastSent[i])) mask |= 1UL << i;
            return mask;
        }

        /// <summary>
        /// Initial state: every SyncObject in full, then every SyncVar. Delta: the SyncObject dirty mask and those
        /// objects' changes, then the SyncVar dirty mask and those values.
        /// </summary>
        public virtual void OnSerialize(NetworkWriter writer, bool initialState)
        {
            InitSyncObjects();
            FieldInfo[] fields = Meta.SyncVarFields;
            if (initialState)
            {
                foreach (SyncObject syncObject in syncObjects) syncObject.OnSerializeAll(writer);
                foreach (FieldInfo field in fields) WriteValue(writer, field.FieldType, field.GetValue(this));
            }
            else
            {
                writer.WriteVarULong(syncObjectDirtyBits);
                for (int i = 0; i < syncObjects.Length; i++)
                    if ((syncObjectDirtyBits & (1UL << i)) != 0) syncObjects[i].OnSerializeDelta(writer);
                ulong mask = syncVarDirtyBits | ChangedSyncVars();
                writer.WriteVarULong(mask);
                for (int i = 0; i < fields.Length; i++)
                    if ((mask & (1UL << i)) != 0) WriteValue(writer, fields[i].FieldType, fields[i].GetValue(this));
            }
            lastSent = fields.Select(f => f.GetValue(this)).ToArray();
        }

        public virtual void OnDeserialize(NetworkReader reader, bool initialState)
        {
            InitSyncObjects();
            FieldInfo[] fields = Meta.SyncVarFields;
            if (initialState)
            {
                foreach (SyncObject syncObject in syncObjects) syncObject.OnDeserializeAll(reader);
                for (int i = 0; i < fields.Length; i++) ApplySyncVar(i, ReadValue(reader, fields[i].FieldType));
            }
            else
            {
                ulong objectMask = reader.ReadVarULong();
                for (int i = 0; i < syncObjects.Length; i++)
                    if ((objectMask & (1UL << i)) != 0) syncObjects[i].OnDeserializeDelta(reader);
                ulong mask = reader.ReadVarULong();
                for (int i = 0; i < fields.Length; i++)
                    if ((mask & (1UL << i)) != 0) ApplySyncVar(i, ReadValue(reader, fields[i].FieldType));
            }
            lastSent = fields.Select(f => f.GetValue(this)).ToArray();
        }

        void ApplySyncVar(int index, object value)
        {
            FieldInfo field = Meta.SyncVarFields[index];
            object oldValue = field.GetValue(this);
            field.SetValue(this, value);
            MethodInfo hook = Meta.Hooks[index];
            if (hook != null && !Equals(oldValue, value)) hook.Invoke(this, new[] { oldValue, value });
        }

        // ---- Commands and RPCs ----

        internal void SendCommand(MethodBase method, object[] args)
        {
            // Sends whether or not the client is active, ready or owns the object, where Mirror
            // checks these first and sends nothing, with an error or warning. The hash is taken
            // from the bare method name, so overloads share one and Meta.Method picks the last
            // declared. Mirror hashes the method's full signature.
            NetworkClient.Send(new CommandMessage
            {
                netId = netId,
                componentIndex = ComponentIndex,
                functionHash = NetworkMessages.GetId(method.Name),
                payload = WriteArguments(method, args)
            });
        }

        internal void SendRpc(MethodBase method, object[] args)
        {
            // Sends straight to each observer's connection with no check that the server is
            // active, which Mirror makes before sending.
            RpcMessage message = new RpcMessage { netId = netId, componentIndex = ComponentIndex, functionHash = NetworkMessages.GetId(method.Name), payload = WriteArguments(method, args) };
            bool includeOwner = method.GetCustomAttribute<ClientRpcAttribute>().includeOwner;
            foreach (NetworkConnectionToClient conn in netIdentity.observers.Values)
                if (includeOwner || conn != connectionToClient) conn.Send(message);
        }

        /// <summary>
        /// With no target and no owner connection, nothing is sent and nothing is logged. Mirror
        /// logs an error in that case.
        /// </summary>
        internal void SendTargetRpc(NetworkConnection target, MethodBase method, object[] args)
        {
            (target ?? connectionToClient)?.Send(new RpcMessage
            {
                netId = netId,
                componentIndex = ComponentIndex,
                functionHash = NetworkMessages.GetId(method.Name),
                payload = WriteArguments(method, args)
            });
        }

        static ArraySegment<byte> WriteArguments(MethodBase method, object[] args)
        {
            NetworkWriter writer = new NetworkWriter();
            int next = 0;
            foreach (ParameterInfo parameter in method.GetParameters())
            {
                if (typeof(NetworkConnection).IsAssignableFrom(parameter.ParameterType))
                {
                    // a TargetRpc's leading target or a Command's sender: not part of the payload
                    if (next < args.Length && (args[next] == null || args[next] is NetworkConnection)) next++;
                    continue;
                }
                WriteValue(writer, parameter.ParameterType, next < args.Length ? args[next++] : parameter.DefaultValue);
            }
            return writer.ToArraySegment();
        }

        /// <summary>Runs a [Command]/[ClientRpc]/[TargetRpc] on this object with the parameters read from the payload.</summary>
        internal void Invoke(ushort functionHash, Type attributeType, ArraySegment<byte> payload, NetworkConnectionToClient sender, Type otherAttributeType = null)
        {
            MethodInfo method = Meta.Method(functionHash, attributeType) ?? (otherAttributeType == null ? null : Meta.Method(functionHash, otherAttributeType));
            if (method == null)
            {
                Debug.LogWarning($"{GetType().Name} has no {attributeType.Name.Replace("Attribute", "")} with hash {functionHash}");
                return;
            }
            if (attributeType == typeof(CommandAttribute) && method.GetCustomAttribute<CommandAttribute>().requiresAuthority && sender != connectionToClient)
            {
                Debug.LogWarning($"Command {method.Name} on {name} from {sender} without authority; ignored");
                return;
            }
            NetworkReader reader = new NetworkReader(payload);
            object[] args = method.GetParameters().Select(p => typeof(NetworkConnection).IsAssignableFrom(p.ParameterType)
                ? (object)(attributeType == typeof(CommandAttribute) ? sender : p.ParameterType.IsInstanceOfType(NetworkClient.connection) ? NetworkClient.connection : null)
                : ReadValue(reader, p.ParameterType)).ToArray();
            try { method.Invoke(this, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        }

        // ---- values through Writer<T> / Reader<T> ----

        static readonly Dictionary<Type, (Delegate write, Delegate read)> s_Serializers = new Dictionary<Type, (Delegate, Delegate)>();

        static (Delegate write, Delegate read) Serializers(Type type)
        {
            if (s_Serializers.TryGetValue(type, out var found) && found.write != null && found.read != null) return found;
            Delegate write = (Delegate)typeof(Writer<>).MakeGenericType(type).GetField("write").GetValue(null);
            Delegate read = (Delegate)typeof(Reader<>).MakeGenericType(type).GetField("read").GetValue(null);
            return s_Serializers[type] = (write, read);
        }

        internal static void WriteValue(NetworkWriter writer, Type type, object value)
        {
            Delegate write = Serializers(type).write;
            if (write != null) write.DynamicInvoke(writer, value);
            else if (type.IsEnum) writer.WriteVarLong(Convert.ToInt64(value));
            else throw new InvalidOperationException($"No Writer<{type}> registered; has GeneratedNetworkCode.InitReadWriters run?");
        }

        internal static object ReadValue(NetworkReader reader, Type type)
        {
            Delegate read = Serializers(type).read;
            if (read != null) return read.DynamicInvoke(reader);
            if (type.IsEnum) return Enum.ToObject(type, reader.ReadVarLong());
            throw new InvalidOperationException($"No Reader<{type}> registered; has GeneratedNetworkCode.InitReadWriters run?");
        }

        // ---- per-type reflection data ----

        TypeMeta meta;
        TypeMeta Meta => meta ??= TypeMeta.Get(GetType());

        sealed class TypeMeta
        {
            static readonly Dictionary<Type, TypeMeta> s_Types = new Dictionary<Type, TypeMeta>();
            const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

            public FieldInfo[] SyncVarFields;
            public MethodInfo[] Hooks;
            public FieldInfo[] SyncObjectFields;
            MethodInfo[] methods;

            public static TypeMeta Get(Type type)
            {
                if (s_Types.TryGetValue(type, out TypeMeta meta)) return meta;
                // base classes first, each in declaration order: the same order on both sides
                List<Type> chain = new List<Type>();
                for (Type t = type; t != null && t != typeof(NetworkBehaviour); t = t.BaseType) chain.Insert(0, t);
                List<FieldInfo> fields = chain.SelectMany(t => t.GetFields(Members)).ToList();
                meta = new TypeMeta
                {
                    SyncVarFields = fields.Where(f => f.IsDefined(typeof(SyncVarAttribute), true)).ToArray(),
                    SyncObjectFields = fields.Where(f => typeof(SyncObject).IsAssignableFrom(f.FieldType)).ToArray(),
                    methods = chain.SelectMany(t => t.GetMethods(Members)).ToArray()
                };
                meta.Hooks = meta.SyncVarFields.Select(f =>
                {
                    string hook = f.GetCustomAttribute<SyncVarAttribute>(true).hook;
                    return string.IsNullOrEmpty(hook) ? null : chain.Select(t => t.GetMethod(hook, Members, null, new[] { f.FieldType, f.FieldType }, null)).LastOrDefault(m => m != null);
                }).ToArray();
                // Reached at run time, the first time a type is used. Mirror's weaver refuses such
                // a type when the code is built.
                if (meta.SyncVarFields.Length > 64 || meta.SyncObjectFields.Length > 64)
                    throw new InvalidOperationException($"{type} has more than 64 SyncVars or SyncObjects");
                return s_Types[type] = meta;
            }

            public int SyncVarIndex(string fieldName)
            {
                int index = Array.FindIndex(SyncVarFields, f => f.Name == fieldName);
                if (index < 0) throw new ArgumentException($"{fieldName} is not a [SyncVar]");
                return index;
            }

            public MethodInfo Method(ushort hash, Type attributeType) =>
                methods.LastOrDefault(m => m.IsDefined(attributeType, true) && NetworkMessages.GetId(m.Name) == hash);
        }
    }
}
