/*
 * Turns network messages and game data records into bytes on a NetworkWriter and rebuilds them
 * from a NetworkReader, with one static write/read pair per type. Each writer emits its fields in
 * a fixed order and the matching reader takes them back in that same order, so the two halves of a
 * pair must always change together. Class records open with a presence bool so that null survives
 * the round trip, and enums travel as a single byte or as a varint depending on the type.
 * InitReadWriters runs before the first scene loads and stores these methods, plus many library
 * ones, in the Writer<T>.write and Reader<T>.read static slots. The generic list and array helpers
 * look up their element serializers through those slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine;
namespace Mirror
{
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
public static class GeneratedNetworkCode
{
    /// <summary>
    /// TimeSnapshotMessage carries no fields, so nothing is consumed from the reader and the
    /// receiver gets a default instance. Keeping this in step with the empty writer below leaves
    /// the reader positioned correctly for any bytes that come after.
    /// </summary>
    public static TimeSnapshotMessage _Read_Mirror_TimeSnapshotMessage(NetworkReader reader)
    {
        return new TimeSnapshotMessage();
    }
    /// <summary>
    /// Writes zero bytes. If a field were ever written here, the reader above would also have to
    /// read it, or every later read on the same stream would be misaligned.
    /// </summary>
    public static void _Write_Mirror_TimeSnapshotMessage(NetworkWriter writer, TimeSnapshotMessage value)
    {
    }
    /// <summary>
    /// ReadyMessage follows the same empty pattern: it costs no payload bytes, and its meaning
    /// comes entirely from which message type arrived.
    /// </summary>
    public static ReadyMessage _Read_Mirror_ReadyMessage(NetworkReader reader)
    {
        return new ReadyMessage();
    }
    /// <summary>
    /// Emits nothing, to pair with the reader above, which consumes nothing.
    /// </summary>
    public static void _Write_Mirror_ReadyMessage(NetworkWriter writer, ReadyMessage value)
    {
    }
    /// <summary>
    /// NotReadyMessage also has an empty body, so reading it leaves the reader position unchanged.
    /// </summary>
    public static NotReadyMessage _Read_Mirror_NotReadyMessage(NetworkReader reader)
    {
        return new NotReadyMessage();
    }
    public static void _Write_Mirror_NotReadyMessage(NetworkWriter writer, NotReadyMessage value)
    {
    }
    /// <summary>
    /// AddPlayerMessage has no serialized fields here, so the receiver only learns that the request
    /// happened.
    /// </summary>
    public static AddPlayerMessage _Read_Mirror_AddPlayerMessage(NetworkReader reader)
    {
        return new AddPlayerMessage();
    }
    public static void _Write_Mirror_AddPlayerMessage(NetworkWriter writer, AddPlayerMessage value)
    {
    }
    /// <summary>
    /// SceneMessage is read as a string, then a one-byte SceneOperation, then a bool. For example,
    /// a message with name "Arena", operation value 1 and customHandling false is rebuilt by
    /// reading those three values in exactly that order.
    /// </summary>
    public static SceneMessage _Read_Mirror_SceneMessage(NetworkReader reader)
    {
        // C# evaluates object-initializer assignments in textual order, so the three reads happen
        // name, operation, flag, matching the writer's order. Reordering the assignments in this
        // initializer would change the wire order.
        return new SceneMessage {sceneName = NetworkReaderExtensions.ReadString(reader), sceneOperation = _Read_Mirror_SceneOperation(reader), customHandling = NetworkReaderExtensions.ReadBool(reader)};
    }
    /// <summary>
    /// A single byte is cast straight to the enum. C# enum casts do no range check, so any byte
    /// from 0 to 255 yields a SceneOperation value even when no named member has that number.
    /// </summary>
    public static SceneOperation _Read_Mirror_SceneOperation(NetworkReader reader)
    {
        return (SceneOperation)NetworkReaderExtensions.ReadByte(reader);
    }
    /// <summary>
    /// This write order is the contract for _Read_Mirror_SceneMessage. Swapping any two of these
    /// lines without swapping the reader would misparse every SceneMessage after the first changed
    /// field.
    /// </summary>
    public static void _Write_Mirror_SceneMessage(NetworkWriter writer, SceneMessage value)
    {
        NetworkWriterExtensions.WriteString(writer, value.sceneName);
        _Write_Mirror_SceneOperation(writer, value.sceneOperation);
        NetworkWriterExtensions.WriteBool(writer, value.customHandling);
    }
    /// <summary>
    /// The cast to byte keeps only the low 8 bits of the enum's value, so the round trip is exact
    /// only for underlying values 0 to 255.
    /// </summary>
    public static void _Write_Mirror_SceneOperation(NetworkWriter writer, SceneOperation value)
    {
        NetworkWriterExtensions.WriteByte(writer, (byte)value);
    }
    /// <summary>
    /// CommandMessage is laid out as a netId varuint, a one-byte component index, a two-byte
    /// function hash and a size-prefixed payload. The size prefix lets the reader know where the
    /// payload ends without understanding its contents.
    /// </summary>
    public static CommandMessage _Read_Mirror_CommandMessage(NetworkReader reader)
    {
        return new CommandMessage {netId = NetworkReaderExtensions.ReadVarUInt(reader), componentIndex = NetworkReaderExtensions.ReadByte(reader), functionHash = NetworkReaderExtensions.ReadUShort(reader), payload = NetworkReaderExtensions.ReadArraySegmentAndSize(reader)};
    }
    /// <summary>
    /// componentIndex goes out as one byte, so a value of 0 to 255 round-trips. The ushort hash
    /// always takes two bytes whatever its value.
    /// </summary>
    public static void _Write_Mirror_CommandMessage(NetworkWriter writer, CommandMessage value)
    {
        NetworkWriterExtensions.WriteVarUInt(writer, value.netId);
        NetworkWriterExtensions.WriteByte(writer, value.componentIndex);
        NetworkWriterExtensions.WriteUShort(writer, value.functionHash);
        NetworkWriterExtensions.WriteArraySegmentAndSize(writer, value.payload);
    }
    /// <summary>
    /// RpcMessage uses the same four-field layout as CommandMessage. Only the message type tells
    /// the two apart, so both pairs must stay identical if that layout is meant to be shared.
    /// </summary>
    public static RpcMessage _Read_Mirror_RpcMessage(NetworkReader reader)
    {
        return new RpcMessage {netId = NetworkReaderExtensions.ReadVarUInt(reader), componentIndex = NetworkReaderExtensions.ReadByte(reader), functionHash = NetworkReaderExtensions.ReadUShort(reader), payload = NetworkReaderExtensions.ReadArraySegmentAndSize(reader)};
    }
    /// <summary>
    /// Mirrors the CommandMessage writer field for field, and its order must match
    /// _Read_Mirror_RpcMessage above.
    /// </summary>
    public static void _Write_Mirror_RpcMessage(NetworkWriter writer, RpcMessage value)
    {
        NetworkWriterExtensions.WriteVarUInt(writer, value.netId);
        NetworkWriterExtensions.WriteByte(writer, value.componentIndex);
        NetworkWriterExtensions.WriteUShort(writer, value.functionHash);
        NetworkWriterExtensions.WriteArraySegmentAndSize(writer, value.payload);
    }
    /// <summary>
    /// SpawnMessage is read in this order: netId, spawn-flag byte, sceneId as a variable-length
    /// ulong, assetId varuint, position, rotation quaternion, scale, and finally the size-prefixed
    /// payload. The initializer order fixes this sequence.
    /// </summary>
    public static SpawnMessage _Read_Mirror_SpawnMessage(NetworkReader reader)
    {
        return new SpawnMessage {netId = NetworkReaderExtensions.ReadVarUInt(reader), spawnFlags = _Read_Mirror_SpawnFlags(reader), sceneId = NetworkReaderExtensions.ReadVarULong(reader), assetId = NetworkReaderExtensions.ReadVarUInt(reader), position = NetworkReaderExtensions.ReadVector3(reader), rotation = NetworkReaderExtensions.ReadQuaternion(reader), scale = NetworkReaderExtensions.ReadVector3(reader), payload = NetworkReaderExtensions.ReadArraySegmentAndSize(reader)};
    }
    /// <summary>
    /// SpawnFlags is stored as one byte, so only its low 8 bits are carried across the wire.
    /// </summary>
    public static SpawnFlags _Read_Mirror_SpawnFlags(NetworkReader reader)
    {
        return (SpawnFlags)NetworkReaderExtensions.ReadByte(reader);
    }
    /// <summary>
    /// The writer follows the reader's sequence exactly. Because the payload is last and carries
    /// its own size, anything appended to this message would have to go after it in both methods.
    /// </summary>
    public static void _Write_Mirror_SpawnMessage(NetworkWriter writer, SpawnMessage value)
    {
        NetworkWriterExtensions.WriteVarUInt(writer, value.netId);
        _Write_Mirror_SpawnFlags(writer, value.spawnFlags);
        NetworkWriterExtensions.WriteVarULong(writer, value.sceneId);
        NetworkWriterExtensions.WriteVarUInt(writer, value.assetId);
        NetworkWriterExtensions.WriteVector3(writer, value.position);
        NetworkWriterExtensions.WriteQuaternion(writer, value.rotation);
        NetworkWriterExtensions.WriteVector3(writer, value.scale);
        NetworkWriterExtensions.WriteArraySegmentAndSize(writer, value.payload);
    }
    /// <summary>
    /// The byte cast here matches the single-byte read in _Read_Mirror_SpawnFlags. Widening one of
    /// the two without the other would shift every field that follows.
    /// </summary>
    public static void _Write_Mirror_SpawnFlags(NetworkWriter writer, SpawnFlags value)
    {
        NetworkWriterExtensions.WriteByte(writer, (byte)value);
    }
    /// <summary>
    /// ChangeOwnerMessage reuses the SpawnFlags byte codec after the netId, so both messages decode
    /// flags the same way.
    /// </summary>
    public static ChangeOwnerMessage _Read_Mirror_ChangeOwnerMessage(NetworkReader reader)
    {
        return new ChangeOwnerMessage {netId = NetworkReaderExtensions.ReadVarUInt(reader), spawnFlags = _Read_Mirror_SpawnFlags(reader)};
    }
    /// <summary>
    /// The same two fields go out in the same order as in the reader above.
    /// </summary>
    public static void _Write_Mirror_ChangeOwnerMessage(NetworkWriter writer, ChangeOwnerMessage value)
    {
        NetworkWriterExtensions.WriteVarUInt(writer, value.netId);
        _Write_Mirror_SpawnFlags(writer, value.spawnFlags);
    }
    /// <summary>
    /// ObjectSpawnStartedMessage has no body, so the reader advances zero bytes.
    /// </summary>
    public static ObjectSpawnStartedMessage _Read_Mirror_ObjectSpawnStartedMessage(NetworkReader reader)
    {
        return new ObjectSpawnStartedMessage();
    }
    public static void _Write_Mirror_ObjectSpawnStartedMessage(NetworkWriter writer, ObjectSpawnStartedMessage value)
    {
    }
    /// <summary>
    /// ObjectSpawnFinishedMessage is empty as well and pairs with an empty writer.
    /// </summary>
    public static ObjectSpawnFinishedMessage _Read_Mirror_ObjectSpawnFinishedMessage(NetworkReader reader)
    {
        return new ObjectSpawnFinishedMessage();
    }
    public static void _Write_Mirror_ObjectSpawnFinishedMessage(NetworkWriter writer, ObjectSpawnFinishedMessage value)
    {
    }
    /// <summary>
    /// Only the netId varuint is carried. Smaller ids take fewer bytes on the wire.
    /// </summary>
    public static ObjectDestroyMessage _Read_Mirror_ObjectDestroyMessage(NetworkReader reader)
    {
        return new ObjectDestroyMessage {netId = NetworkReaderExtensions.ReadVarUInt(reader)};
    }
    public static void _Write_Mirror_ObjectDestroyMessage(NetworkWriter writer, ObjectDestroyMessage value)
    {
        NetworkWriterExtensions.WriteVarUInt(writer, value.netId);
    }
    /// <summary>
    /// ObjectHideMessage has the same single-varuint layout as ObjectDestroyMessage. Only the
    /// message type distinguishes them.
    /// </summary>
    public static ObjectHideMessage _Read_Mirror_ObjectHideMessage(NetworkReader reader)
    {
        return new ObjectHideMessage {netId = NetworkReaderExtensions.ReadVarUInt(reader)};
    }
    public static void _Write_Mirror_ObjectHideMessage(NetworkWriter writer, ObjectHideMessage value)
    {
        NetworkWriterExtensions.WriteVarUInt(writer, value.netId);
    }
    /// <summary>
    /// EntityStateMessage is a netId followed by a size-prefixed payload. The payload's inner
    /// format is left to whoever builds it and is not interpreted here.
    /// </summary>
    public static EntityStateMessage _Read_Mirror_EntityStateMessage(NetworkReader reader)
    {
        return new EntityStateMessage {netId = NetworkReaderExtensions.ReadVarUInt(reader), payload = NetworkReaderExtensions.ReadArraySegmentAndSize(reader)};
    }
    public static void _Write_Mirror_EntityStateMessage(NetworkWriter writer, EntityStateMessage value)
    {
        NetworkWriterExtensions.WriteVarUInt(writer, value.netId);
        NetworkWriterExtensions.WriteArraySegmentAndSize(writer, value.payload);
    }
    /// <summary>
    /// The baseline variant puts its one-byte baselineTick before the netId. The tick therefore
    /// wraps within 0 to 255, and a reader that read netId first would misparse the message.
    /// </summary>
    public static EntityStateMessageUnreliableBaseline _Read_Mirror_EntityStateMessageUnreliableBaseline(NetworkReader reader)
    {
        return new EntityStateMessageUnreliableBaseline {baselineTick = NetworkReaderExtensions.ReadByte(reader), netId = NetworkReaderExtensions.ReadVarUInt(reader), payload = NetworkReaderExtensions.ReadArraySegmentAndSize(reader)};
    }
    /// <summary>
    /// This order (tick byte, netId, payload) must match the initializer order in the reader above.
    /// </summary>
    public static void _Write_Mirror_EntityStateMessageUnreliableBaseline(NetworkWriter writer, EntityStateMessageUnreliableBaseline value)
    {
        NetworkWriterExtensions.WriteByte(writer, value.baselineTick);
        NetworkWriterExtensions.WriteVarUInt(writer, value.netId);
        NetworkWriterExtensions.WriteArraySegmentAndSize(writer, value.payload);
    }
    /// <summary>
    /// The delta variant has exactly the same three-field layout as the baseline variant, so the
    /// bytes alone cannot tell the two apart; only the message type does.
    /// </summary>
    public static EntityStateMessageUnreliableDelta _Read_Mirror_EntityStateMessageUnreliableDelta(NetworkReader reader)
    {
        return new EntityStateMessageUnreliableDelta {baselineTick = NetworkReaderExtensions.ReadByte(reader), netId = NetworkReaderExtensions.ReadVarUInt(reader), payload = NetworkReaderExtensions.ReadArraySegmentAndSize(reader)};
    }
    public static void _Write_Mirror_EntityStateMessageUnreliableDelta(NetworkWriter writer, EntityStateMessageUnreliableDelta value)
    {
        NetworkWriterExtensions.WriteByte(writer, value.baselineTick);
        NetworkWriterExtensions.WriteVarUInt(writer, value.netId);
        NetworkWriterExtensions.WriteArraySegmentAndSize(writer, value.payload);
    }
    /// <summary>
    /// NetworkPingMessage is two doubles read back to back in declaration order: first localTime,
    /// then predictedTimeAdjusted.
    /// </summary>
    public static NetworkPingMessage _Read_Mirror_NetworkPingMessage(NetworkReader reader)
    {
        return new NetworkPingMessage {localTime = NetworkReaderExtensions.ReadDouble(reader), predictedTimeAdjusted = NetworkReaderExtensions.ReadDouble(reader)};
    }
    /// <summary>
    /// The field order here matches the reader's two ReadDouble calls.
    /// </summary>
    public static void _Write_Mirror_NetworkPingMessage(NetworkWriter writer, NetworkPingMessage value)
    {
        NetworkWriterExtensions.WriteDouble(writer, value.localTime);
        NetworkWriterExtensions.WriteDouble(writer, value.predictedTimeAdjusted);
    }
    /// <summary>
    /// NetworkPongMessage is three doubles. localTime comes first, followed by the unadjusted and
    /// then the adjusted prediction error.
    /// </summary>
    public static NetworkPongMessage _Read_Mirror_NetworkPongMessage(NetworkReader reader)
    {
        return new NetworkPongMessage {localTime = NetworkReaderExtensions.ReadDouble(reader), predictionErrorUnadjusted = NetworkReaderExtensions.ReadDouble(reader), predictionErrorAdjusted = NetworkReaderExtensions.ReadDouble(reader)};
    }
    /// <summary>
    /// If these three lines were reordered without the reader, values would be assigned to the
    /// wrong fields with no error, because all three have the same type.
    /// </summary>
    public static void _Write_Mirror_NetworkPongMessage(NetworkWriter writer, NetworkPongMessage value)
    {
        NetworkWriterExtensions.WriteDouble(writer, value.localTime);
        NetworkWriterExtensions.WriteDouble(writer, value.predictionErrorUnadjusted);
        NetworkWriterExtensions.WriteDouble(writer, value.predictionErrorAdjusted);
    }
    /// <summary>
    /// The discovery request carries no fields, so the receiver only learns that a request arrived.
    /// </summary>
    public static Mirror.Discovery.ServerRequest _Read_Mirror_Discovery_ServerRequest(NetworkReader reader)
    {
        return new Mirror.Discovery.ServerRequest();
    }
    public static void _Write_Mirror_Discovery_ServerRequest(NetworkWriter writer, Mirror.Discovery.ServerRequest value)
    {
    }
    /// <summary>
    /// ServerResponse is a Uri followed by serverId as a variable-length long.
    /// </summary>
    public static Mirror.Discovery.ServerResponse _Read_Mirror_Discovery_ServerResponse(NetworkReader reader)
    {
        return new Mirror.Discovery.ServerResponse {uri = NetworkReaderExtensions.ReadUri(reader), serverId = NetworkReaderExtensions.ReadVarLong(reader)};
    }
    /// <summary>
    /// The uri is written before serverId, matching the initializer order in the reader above.
    /// </summary>
    public static void _Write_Mirror_Discovery_ServerResponse(NetworkWriter writer, Mirror.Discovery.ServerResponse value)
    {
        NetworkWriterExtensions.WriteUri(writer, value.uri);
        NetworkWriterExtensions.WriteVarLong(writer, value.serverId);
    }
    /// <summary>
    /// CreateHeroMessage is a single varint heroId.
    /// </summary>
    public static CreateHeroMessage _Read_CreateHeroMessage(NetworkReader reader)
    {
        return new CreateHeroMessage {heroId = NetworkReaderExtensions.ReadVarInt(reader)};
    }
    public static void _Write_CreateHeroMessage(NetworkWriter writer, CreateHeroMessage value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, value.heroId);
    }
    /// <summary>
    /// CreateTreasureMessage reads id, position, rotation and nDiaoLuo in that order. Rotation is a
    /// Vector3 here, three components rather than the Quaternion used by SpawnMessage.
    /// </summary>
    public static CreateTreasureMessage _Read_CreateTreasureMessage(NetworkReader reader)
    {
        return new CreateTreasureMessage {id = NetworkReaderExtensions.ReadVarInt(reader), position = NetworkReaderExtensions.ReadVector3(reader), rotation = NetworkReaderExtensions.ReadVector3(reader), nDiaoLuo = NetworkReaderExtensions.ReadVarInt(reader)};
    }
    /// <summary>
    /// The writer order id, position, rotation, nDiaoLuo pairs with the initializer above. Both
    /// rotation and position use the Vector3 codec.
    /// </summary>
    public static void _Write_CreateTreasureMessage(NetworkWriter writer, CreateTreasureMessage value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, value.id);
        NetworkWriterExtensions.WriteVector3(writer, value.position);
        NetworkWriterExtensions.WriteVector3(writer, value.rotation);
        NetworkWriterExtensions.WriteVarInt(writer, value.nDiaoLuo);
    }
    /// <summary>
    /// StartBattleMessage reads a name string, an int array and then three varints: scene id,
    /// partner id and level.
    /// </summary>
    public static StartBattleMessage _Read_StartBattleMessage(NetworkReader reader)
    {
        return new StartBattleMessage {m_Name = NetworkReaderExtensions.ReadString(reader), m_Money = _Read_System_Int32Array(reader), m_SceneID = NetworkReaderExtensions.ReadVarInt(reader), m_PartnerID = NetworkReaderExtensions.ReadVarInt(reader), m_Lv = NetworkReaderExtensions.ReadVarInt(reader)};
    }
    /// <summary>
    /// ReadArray&lt;int&gt; decodes each element through Reader&lt;int&gt;.read, which
    /// InitReadWriters sets to ReadVarInt. The elements are therefore varints, not fixed four-byte
    /// ints.
    /// </summary>
    public static int[] _Read_System_Int32Array(NetworkReader reader)
    {
        return NetworkReaderExtensions.ReadArray<int>(reader);
    }
    /// <summary>
    /// The field order must match _Read_StartBattleMessage. m_Money goes through the shared
    /// int-array helper, so its element encoding follows whatever Writer&lt;int&gt; is registered
    /// as.
    /// </summary>
    public static void _Write_StartBattleMessage(NetworkWriter writer, StartBattleMessage value)
    {
        NetworkWriterExtensions.WriteString(writer, value.m_Name);
        _Write_System_Int32Array(writer, value.m_Money);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_SceneID);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_PartnerID);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_Lv);
    }
    /// <summary>
    /// WriteArray&lt;int&gt; looks up Writer&lt;int&gt;.write for every element. If that slot were
    /// re-registered with a different int encoding, every int[] in this class would change format
    /// with it.
    /// </summary>
    public static void _Write_System_Int32Array(NetworkWriter writer, int[] value)
    {
        NetworkWriterExtensions.WriteArray<int>(writer, value);
    }
    /// <summary>
    /// ServerMatchMessage is a one-byte operation, a matchId string and a varlong uid.
    /// </summary>
    public static Battle.ServerMatchMessage _Read_Battle_ServerMatchMessage(NetworkReader reader)
    {
        return new Battle.ServerMatchMessage {serverMatchOperation = _Read_Battle_ServerMatchOperation(reader), matchId = NetworkReaderExtensions.ReadString(reader), uid = NetworkReaderExtensions.ReadVarLong(reader)};
    }
    /// <summary>
    /// The operation is a single byte, so only enum values 0 to 255 round-trip.
    /// </summary>
    public static Battle.ServerMatchOperation _Read_Battle_ServerMatchOperation(NetworkReader reader)
    {
        return (Battle.ServerMatchOperation)NetworkReaderExtensions.ReadByte(reader);
    }
    /// <summary>
    /// The order (operation, matchId, uid) must stay in step with the reader above.
    /// </summary>
    public static void _Write_Battle_ServerMatchMessage(NetworkWriter writer, Battle.ServerMatchMessage value)
    {
        _Write_Battle_ServerMatchOperation(writer, value.serverMatchOperation);
        NetworkWriterExtensions.WriteString(writer, value.matchId);
        NetworkWriterExtensions.WriteVarLong(writer, value.uid);
    }
    public static void _Write_Battle_ServerMatchOperation(NetworkWriter writer, Battle.ServerMatchOperation value)
    {
        NetworkWriterExtensions.WriteByte(writer, (byte)value);
    }
    /// <summary>
    /// ClientMatchMessage reads an operation byte, then matchId and errorMessage strings, then a
    /// MatchInfo array and a PlayerInfo array. Both arrays decode their elements through the
    /// Reader&lt;T&gt; slots registered in InitReadWriters.
    /// </summary>
    public static Battle.ClientMatchMessage _Read_Battle_ClientMatchMessage(NetworkReader reader)
    {
        return new Battle.ClientMatchMessage {clientMatchOperation = _Read_Battle_ClientMatchOperation(reader), matchId = NetworkReaderExtensions.ReadString(reader), errorMessage = NetworkReaderExtensions.ReadString(reader), matchInfos = _Read_Battle_MatchInfoArray(reader), playerInfos = _Read_Battle_PlayerInfoArray(reader)};
    }
    public static Battle.ClientMatchOperation _Read_Battle_ClientMatchOperation(NetworkReader reader)
    {
        return (Battle.ClientMatchOperation)NetworkReaderExtensions.ReadByte(reader);
    }
    /// <summary>
    /// Each element is produced by Reader&lt;Battle.MatchInfo&gt;.read, which InitReadWriters
    /// points at _Read_Battle_MatchInfo.
    /// </summary>
    public static Battle.MatchInfo[] _Read_Battle_MatchInfoArray(NetworkReader reader)
    {
        return NetworkReaderExtensions.ReadArray<Battle.MatchInfo>(reader);
    }
    /// <summary>
    /// MatchInfo has no presence flag, unlike the class records further down, so each element is
    /// exactly a string plus two bytes. players and maxPlayers are limited to 0 to 255.
    /// </summary>
    public static Battle.MatchInfo _Read_Battle_MatchInfo(NetworkReader reader)
    {
        return new Battle.MatchInfo {matchId = NetworkReaderExtensions.ReadString(reader), players = NetworkReaderExtensions.ReadByte(reader), maxPlayers = NetworkReaderExtensions.ReadByte(reader)};
    }
    /// <summary>
    /// Elements come from Reader&lt;Battle.PlayerInfo&gt;.read, which is _Read_Battle_PlayerInfo
    /// once registration has run.
    /// </summary>
    public static Battle.PlayerInfo[] _Read_Battle_PlayerInfoArray(NetworkReader reader)
    {
        return NetworkReaderExtensions.ReadArray<Battle.PlayerInfo>(reader);
    }
    /// <summary>
    /// PlayerInfo is read as playerIndex varint, ready bool, matchId string and playerUid varlong.
    /// Like MatchInfo, it carries no null flag.
    /// </summary>
    public static Battle.PlayerInfo _Read_Battle_PlayerInfo(NetworkReader reader)
    {
        return new Battle.PlayerInfo {playerIndex = NetworkReaderExtensions.ReadVarInt(reader), ready = NetworkReaderExtensions.ReadBool(reader), matchId = NetworkReaderExtensions.ReadString(reader), playerUid = NetworkReaderExtensions.ReadVarLong(reader)};
    }
    /// <summary>
    /// The order here (operation, two strings, match array, player array) must match
    /// _Read_Battle_ClientMatchMessage.
    /// </summary>
    public static void _Write_Battle_ClientMatchMessage(NetworkWriter writer, Battle.ClientMatchMessage value)
    {
        _Write_Battle_ClientMatchOperation(writer, value.clientMatchOperation);
        NetworkWriterExtensions.WriteString(writer, value.matchId);
        NetworkWriterExtensions.WriteString(writer, value.errorMessage);
        _Write_Battle_MatchInfoArray(writer, value.matchInfos);
        _Write_Battle_PlayerInfoArray(writer, value.playerInfos);
    }
    public static void _Write_Battle_ClientMatchOperation(NetworkWriter writer, Battle.ClientMatchOperation value)
    {
        NetworkWriterExtensions.WriteByte(writer, (byte)value);
    }
    /// <summary>
    /// Array elements are written through Writer&lt;Battle.MatchInfo&gt;.write, which is
    /// _Write_Battle_MatchInfo below.
    /// </summary>
    public static void _Write_Battle_MatchInfoArray(NetworkWriter writer, Battle.MatchInfo[] value)
    {
        NetworkWriterExtensions.WriteArray<Battle.MatchInfo>(writer, value);
    }
    /// <summary>
    /// players and maxPlayers are written as single bytes, matching the two ReadByte calls in the
    /// reader.
    /// </summary>
    public static void _Write_Battle_MatchInfo(NetworkWriter writer, Battle.MatchInfo value)
    {
        NetworkWriterExtensions.WriteString(writer, value.matchId);
        NetworkWriterExtensions.WriteByte(writer, value.players);
        NetworkWriterExtensions.WriteByte(writer, value.maxPlayers);
    }
    /// <summary>
    /// Array elements go through Writer&lt;Battle.PlayerInfo&gt;.write, which is registered as
    /// _Write_Battle_PlayerInfo.
    /// </summary>
    public static void _Write_Battle_PlayerInfoArray(NetworkWriter writer, Battle.PlayerInfo[] value)
    {
        NetworkWriterExtensions.WriteArray<Battle.PlayerInfo>(writer, value);
    }
    /// <summary>
    /// This four-field order is mirrored by _Read_Battle_PlayerInfo.
    /// </summary>
    public static void _Write_Battle_PlayerInfo(NetworkWriter writer, Battle.PlayerInfo value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, value.playerIndex);
        NetworkWriterExtensions.WriteBool(writer, value.ready);
        NetworkWriterExtensions.WriteString(writer, value.matchId);
        NetworkWriterExtensions.WriteVarLong(writer, value.playerUid);
    }
    /// <summary>
    /// Game enums like this one are written as a varint of their int value rather than a single
    /// byte. The full int range fits, where the SceneOperation byte codec stops at 255.
    /// </summary>
    public static void _Write_JalveDex_GameMode(NetworkWriter writer, JalveDex.GameMode value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, (int)value);
    }
    public static void _Write_System_Collections_Generic_List_JalveDex_BossRoomInfo(NetworkWriter writer, System.Collections.Generic.List<JalveDex.BossRoomInfo> value)
    {
        // The list helper writes a count and then each element through
        // Writer<JalveDex.BossRoomInfo>. That writer adds its own null flag per element.
        NetworkWriterExtensions.WriteList<JalveDex.BossRoomInfo>(writer, value);
    }
    /// <summary>
    /// BossRoomInfo is encoded as a presence bool followed by fields. A null value costs one false
    /// bool and nothing else. A non-null value writes true, then five varints and a completion
    /// bool.
    /// </summary>
    public static void _Write_JalveDex_BossRoomInfo(NetworkWriter writer, JalveDex.BossRoomInfo value)
    {
        // The null branch returns right after the flag, so the reader must stop at the flag as
        // well; _Read_JalveDex_BossRoomInfo does this by returning null on false.
        if (value is null)
        {
            NetworkWriterExtensions.WriteBool(writer, false);
            return;
        }
        // The true flag has to precede the fields, because the reader checks it before reading
        // anything else.
        NetworkWriterExtensions.WriteBool(writer, true);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nBossNodeID);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nDepth);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nMonsterID);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nBossSceneID);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nFirstSceneID);
        NetworkWriterExtensions.WriteBool(writer, value.m_bCompleted);
    }
    /// <summary>
    /// The GFReason enum travels as a varint of its int value.
    /// </summary>
    public static void _Write_JalveDex_FAUnitMode_GFReason(NetworkWriter writer, JalveDex.FAUnitMode.GFReason value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, (int)value);
    }
    /// <summary>
    /// GamePlayStatus uses the same int-varint enum codec.
    /// </summary>
    public static void _Write_JalveDex_GamePlayStatus(NetworkWriter writer, JalveDex.GamePlayStatus value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, (int)value);
    }
    /// <summary>
    /// The varint is cast back to GameMode unchecked, so an int with no named member still produces
    /// a value.
    /// </summary>
    public static JalveDex.GameMode _Read_JalveDex_GameMode(NetworkReader reader)
    {
        return (JalveDex.GameMode)NetworkReaderExtensions.ReadVarInt(reader);
    }
    public static System.Collections.Generic.List<JalveDex.BossRoomInfo> _Read_System_Collections_Generic_List_JalveDex_BossRoomInfo(NetworkReader reader)
    {
        // Elements are read through Reader<JalveDex.BossRoomInfo>, so null entries written by the
        // list writer come back as null.
        return NetworkReaderExtensions.ReadList<JalveDex.BossRoomInfo>(reader);
    }
    /// <summary>
    /// This reader mirrors the writer. It returns null when the leading bool is false; otherwise it
    /// reads the five varints and the bool in declaration order into a new instance.
    /// </summary>
    public static JalveDex.BossRoomInfo _Read_JalveDex_BossRoomInfo(NetworkReader reader)
    {
        // The early return keeps the reader aligned with a writer that wrote only the flag for
        // null.
        if (!NetworkReaderExtensions.ReadBool(reader)) return null;
        return new JalveDex.BossRoomInfo {m_nBossNodeID = NetworkReaderExtensions.ReadVarInt(reader), m_nDepth = NetworkReaderExtensions.ReadVarInt(reader), m_nMonsterID = NetworkReaderExtensions.ReadVarInt(reader), m_nBossSceneID = NetworkReaderExtensions.ReadVarInt(reader), m_nFirstSceneID = NetworkReaderExtensions.ReadVarInt(reader), m_bCompleted = NetworkReaderExtensions.ReadBool(reader)};
    }
    /// <summary>
    /// Cast back from a varint, matching _Write_JalveDex_FAUnitMode_GFReason.
    /// </summary>
    public static JalveDex.FAUnitMode.GFReason _Read_JalveDex_FAUnitMode_GFReason(NetworkReader reader)
    {
        return (JalveDex.FAUnitMode.GFReason)NetworkReaderExtensions.ReadVarInt(reader);
    }
    /// <summary>
    /// Counterpart of the GamePlayStatus writer; the cast does no range check.
    /// </summary>
    public static JalveDex.GamePlayStatus _Read_JalveDex_GamePlayStatus(NetworkReader reader)
    {
        return (JalveDex.GamePlayStatus)NetworkReaderExtensions.ReadVarInt(reader);
    }
    /// <summary>
    /// Elements are written through Writer&lt;RougeSkill.WordEntryData&gt;.write, which
    /// InitReadWriters sets to WordEntryDataSerializer.WriteWordEntryData.
    /// </summary>
    public static void _Write_System_Collections_Generic_List_RougeSkill_WordEntryData(NetworkWriter writer, System.Collections.Generic.List<RougeSkill.WordEntryData> value)
    {
        NetworkWriterExtensions.WriteList<RougeSkill.WordEntryData>(writer, value);
    }
    /// <summary>
    /// Elements come back through Reader&lt;RougeSkill.WordEntryData&gt;.read, registered as
    /// WordEntryDataSerializer.ReadWordEntryData.
    /// </summary>
    public static System.Collections.Generic.List<RougeSkill.WordEntryData> _Read_System_Collections_Generic_List_RougeSkill_WordEntryData(NetworkReader reader)
    {
        return NetworkReaderExtensions.ReadList<RougeSkill.WordEntryData>(reader);
    }
    /// <summary>
    /// NpcSvrType is encoded as a varint of its int value.
    /// </summary>
    public static void _Write_JalveDex_NpcSvrType(NetworkWriter writer, JalveDex.NpcSvrType value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, (int)value);
    }
    /// <summary>
    /// Unchecked cast back from the varint.
    /// </summary>
    public static JalveDex.NpcSvrType _Read_JalveDex_NpcSvrType(NetworkReader reader)
    {
        return (JalveDex.NpcSvrType)NetworkReaderExtensions.ReadVarInt(reader);
    }
    /// <summary>
    /// The element format comes from WeaponItemDataSerializer.WriteWeaponItemData through
    /// Writer&lt;WeaponItemData&gt;.
    /// </summary>
    public static void _Write_System_Collections_Generic_List_WeaponItemData(NetworkWriter writer, System.Collections.Generic.List<WeaponItemData> value)
    {
        NetworkWriterExtensions.WriteList<WeaponItemData>(writer, value);
    }
    /// <summary>
    /// Elements are decoded by WeaponItemDataSerializer.ReadWeaponItemData through
    /// Reader&lt;WeaponItemData&gt;.
    /// </summary>
    public static System.Collections.Generic.List<WeaponItemData> _Read_System_Collections_Generic_List_WeaponItemData(NetworkReader reader)
    {
        return NetworkReaderExtensions.ReadList<WeaponItemData>(reader);
    }
    /// <summary>
    /// Each NetworkPos element is written by NetworkPosSerializer.WriteNetworkPos through the
    /// Writer&lt;NetworkPos&gt; slot.
    /// </summary>
    public static void _Write_System_Collections_Generic_List_NetworkPos(NetworkWriter writer, System.Collections.Generic.List<NetworkPos> value)
    {
        NetworkWriterExtensions.WriteList<NetworkPos>(writer, value);
    }
    /// <summary>
    /// Elements are read back by NetworkPosSerializer.ReadNetworkPos.
    /// </summary>
    public static System.Collections.Generic.List<NetworkPos> _Read_System_Collections_Generic_List_NetworkPos(NetworkReader reader)
    {
        return NetworkReaderExtensions.ReadList<NetworkPos>(reader);
    }
    /// <summary>
    /// ForceType is a varint of its int value. _Write_JalveDex_SyncMonsterData also uses this
    /// helper directly.
    /// </summary>
    public static void _Write_ForceType(NetworkWriter writer, ForceType value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, (int)value);
    }
    /// <summary>
    /// Unchecked cast from varint, used both standalone and inside _Read_JalveDex_SyncMonsterData.
    /// </summary>
    public static ForceType _Read_ForceType(NetworkReader reader)
    {
        return (ForceType)NetworkReaderExtensions.ReadVarInt(reader);
    }
    /// <summary>
    /// SyncAreaTargetData is a presence bool, then two varint ids, then the title and value
    /// strings.
    /// </summary>
    public static void _Write_JalveDex_SyncAreaTargetData(NetworkWriter writer, JalveDex.SyncAreaTargetData value)
    {
        // For null, only the false flag is written and the method returns.
        if (value is null)
        {
            NetworkWriterExtensions.WriteBool(writer, false);
            return;
        }
        NetworkWriterExtensions.WriteBool(writer, true);
        NetworkWriterExtensions.WriteVarInt(writer, value.areaTaskId);
        NetworkWriterExtensions.WriteVarInt(writer, value.areaTaskCfgId);
        NetworkWriterExtensions.WriteString(writer, value.areaTargetTitle);
        NetworkWriterExtensions.WriteString(writer, value.areaTargetValue);
    }
    /// <summary>
    /// Returns null when the flag is false. Otherwise it reads the four fields in the writer's
    /// order.
    /// </summary>
    public static JalveDex.SyncAreaTargetData _Read_JalveDex_SyncAreaTargetData(NetworkReader reader)
    {
        if (!NetworkReaderExtensions.ReadBool(reader)) return null;
        return new JalveDex.SyncAreaTargetData {areaTaskId = NetworkReaderExtensions.ReadVarInt(reader), areaTaskCfgId = NetworkReaderExtensions.ReadVarInt(reader), areaTargetTitle = NetworkReaderExtensions.ReadString(reader), areaTargetValue = NetworkReaderExtensions.ReadString(reader)};
    }
    /// <summary>
    /// BuffIDKey has no presence flag, so it is always exactly two varints: buff id first, unique
    /// id second.
    /// </summary>
    public static TrueSync.BuffIDKey _Read_TrueSync_BuffIDKey(NetworkReader reader)
    {
        return new TrueSync.BuffIDKey {m_nBuffID = NetworkReaderExtensions.ReadVarInt(reader), m_nUniqueID = NetworkReaderExtensions.ReadVarInt(reader)};
    }
    /// <summary>
    /// This write order matches the two reads in _Read_TrueSync_BuffIDKey.
    /// </summary>
    public static void _Write_TrueSync_BuffIDKey(NetworkWriter writer, TrueSync.BuffIDKey value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nBuffID);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nUniqueID);
    }
    /// <summary>
    /// SyncBuffInfo returns null on a false flag. Otherwise it reads four varints, two floats for
    /// start and end time, another varint and a bool. The floats are fixed size, while the varints
    /// vary with magnitude.
    /// </summary>
    public static SyncBuffInfo _Read_SyncBuffInfo(NetworkReader reader)
    {
        if (!NetworkReaderExtensions.ReadBool(reader)) return null;
        return new SyncBuffInfo {m_nbuffID = NetworkReaderExtensions.ReadVarInt(reader), m_nUniqueID = NetworkReaderExtensions.ReadVarInt(reader), m_nBuffGroup = NetworkReaderExtensions.ReadVarInt(reader), m_nAdd = NetworkReaderExtensions.ReadVarInt(reader), m_nStartTime = NetworkReaderExtensions.ReadFloat(reader), m_nEndTime = NetworkReaderExtensions.ReadFloat(reader), m_nNoReuseEffID = NetworkReaderExtensions.ReadVarInt(reader), m_bIsNew = NetworkReaderExtensions.ReadBool(reader)};
    }
    /// <summary>
    /// For null, only the false flag is written; for a real value, the true flag is followed by
    /// eight fields in the same order the reader uses.
    /// </summary>
    public static void _Write_SyncBuffInfo(NetworkWriter writer, SyncBuffInfo value)
    {
        if (value is null)
        {
            NetworkWriterExtensions.WriteBool(writer, false);
            return;
        }
        NetworkWriterExtensions.WriteBool(writer, true);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nbuffID);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nUniqueID);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nBuffGroup);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nAdd);
        // The start and end times are written as floats, so the reader must use ReadFloat at these
        // two positions and not ReadVarInt.
        NetworkWriterExtensions.WriteFloat(writer, value.m_nStartTime);
        NetworkWriterExtensions.WriteFloat(writer, value.m_nEndTime);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nNoReuseEffID);
        NetworkWriterExtensions.WriteBool(writer, value.m_bIsNew);
    }
    /// <summary>
    /// This is the largest per-monster record. Every field below is written in a fixed order that
    /// _Read_JalveDex_SyncMonsterData repeats.
    /// </summary>
    public static void _Write_JalveDex_SyncMonsterData(NetworkWriter writer, JalveDex.SyncMonsterData value)
    {
        // For null, only a false flag is written. The reader's first ReadBool then returns null
        // and consumes nothing more.
        if (value is null)
        {
            NetworkWriterExtensions.WriteBool(writer, false);
            return;
        }
        NetworkWriterExtensions.WriteBool(writer, true);
        NetworkWriterExtensions.WriteVarInt(writer, value.ID);
        NetworkWriterExtensions.WriteVarInt(writer, value.monsterId);
        NetworkWriterExtensions.WriteVarInt(writer, value.nLevel);
        // forceType goes through _Write_ForceType, a varint, so widening that enum codec also
        // changes this record's layout.
        _Write_ForceType(writer, value.forceType);
        NetworkWriterExtensions.WriteVector3(writer, value.m_pos);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_rotation);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nTypeID);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nLoadeDelay);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nWaveIndex);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nGroupID);
        NetworkWriterExtensions.WriteVarInt(writer, value.nSmallTeamID);
        // szPatrol, wordEntry and evtExtraSkills each go through WriteList<int>. The list count
        // comes first and each element is a varint via Writer<int>. m_nSubAffixId sits between the
        // second and third list, and the reader keeps that position.
        _Write_System_Collections_Generic_List_int(writer, value.szPatrol);
        _Write_System_Collections_Generic_List_int(writer, value.wordEntry);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nSubAffixId);
        _Write_System_Collections_Generic_List_int(writer, value.evtExtraSkills);
        // The fly height is a float and is the last field; the reader's final ReadFloat pairs with
        // it.
        NetworkWriterExtensions.WriteFloat(writer, value.m_fCreateFlyHeight);
    }
    /// <summary>
    /// This shared List&lt;int&gt; helper is used by several records and also registered as
    /// Writer&lt;List&lt;int&gt;&gt;. Its element encoding follows Writer&lt;int&gt;.
    /// </summary>
    public static void _Write_System_Collections_Generic_List_int(NetworkWriter writer, System.Collections.Generic.List<int> value)
    {
        NetworkWriterExtensions.WriteList<int>(writer, value);
    }
    /// <summary>
    /// Rebuilds a SyncMonsterData in exactly the writer's order. Any new field must be added at the
    /// same position in both this initializer and the writer above.
    /// </summary>
    public static JalveDex.SyncMonsterData _Read_JalveDex_SyncMonsterData(NetworkReader reader)
    {
        // A false flag means the sender had null, so null is returned with no further reads.
        if (!NetworkReaderExtensions.ReadBool(reader)) return null;
        // The initializer's textual order is the read order: three varints, ForceType, position,
        // five varints, team id, two int lists, the sub-affix varint, the third list and the
        // float.
        return new JalveDex.SyncMonsterData {ID = NetworkReaderExtensions.ReadVarInt(reader), monsterId = NetworkReaderExtensions.ReadVarInt(reader), nLevel = NetworkReaderExtensions.ReadVarInt(reader), forceType = _Read_ForceType(reader), m_pos = NetworkReaderExtensions.ReadVector3(reader), m_rotation = NetworkReaderExtensions.ReadVarInt(reader), m_nTypeID = NetworkReaderExtensions.ReadVarInt(reader), m_nLoadeDelay = NetworkReaderExtensions.ReadVarInt(reader), m_nWaveIndex = NetworkReaderExtensions.ReadVarInt(reader), m_nGroupID = NetworkReaderExtensions.ReadVarInt(reader), nSmallTeamID = NetworkReaderExtensions.ReadVarInt(reader), szPatrol = _Read_System_Collections_Generic_List_int(reader), wordEntry = _Read_System_Collections_Generic_List_int(reader), m_nSubAffixId = NetworkReaderExtensions.ReadVarInt(reader), evtExtraSkills = _Read_System_Collections_Generic_List_int(reader), m_fCreateFlyHeight = NetworkReaderExtensions.ReadFloat(reader)};
    }
    /// <summary>
    /// ReadList&lt;int&gt; reads the count and then decodes each element with
    /// Reader&lt;int&gt;.read, which is ReadVarInt.
    /// </summary>
    public static System.Collections.Generic.List<int> _Read_System_Collections_Generic_List_int(NetworkReader reader)
    {
        return NetworkReaderExtensions.ReadList<int>(reader);
    }
    /// <summary>
    /// MChestCode is written as a varint of its int value.
    /// </summary>
    public static void _Write_RougeSkill_MChestCode(NetworkWriter writer, RougeSkill.MChestCode value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, (int)value);
    }
    /// <summary>
    /// Unchecked cast back to MChestCode.
    /// </summary>
    public static RougeSkill.MChestCode _Read_RougeSkill_MChestCode(NetworkReader reader)
    {
        return (RougeSkill.MChestCode)NetworkReaderExtensions.ReadVarInt(reader);
    }
    /// <summary>
    /// The drop Reason enum uses the int-varint codec.
    /// </summary>
    public static void _Write_JalveDex_DropItemHelper_Reason(NetworkWriter writer, JalveDex.DropItemHelper.Reason value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, (int)value);
    }
    /// <summary>
    /// Unchecked cast from varint, pairing with the writer above.
    /// </summary>
    public static JalveDex.DropItemHelper.Reason _Read_JalveDex_DropItemHelper_Reason(NetworkReader reader)
    {
        return (JalveDex.DropItemHelper.Reason)NetworkReaderExtensions.ReadVarInt(reader);
    }
    public static void _Write_JalveDex_DropItemDataArray(NetworkWriter writer, JalveDex.DropItemData[] value)
    {
        // Elements are written by DropItemDataSerializer.WriteDropItemData through
        // Writer<JalveDex.DropItemData>.
        NetworkWriterExtensions.WriteArray<JalveDex.DropItemData>(writer, value);
    }
    /// <summary>
    /// Elements are decoded through Reader&lt;JalveDex.DropItemData&gt;.read, which is registered
    /// as DropItemDataSerializer.ReadItem, a name different from its writer's.
    /// </summary>
    public static JalveDex.DropItemData[] _Read_JalveDex_DropItemDataArray(NetworkReader reader)
    {
        return NetworkReaderExtensions.ReadArray<JalveDex.DropItemData>(reader);
    }
    /// <summary>
    /// SkillFromType is a varint of its int value.
    /// </summary>
    public static void _Write_JalveDex_SkillFromType(NetworkWriter writer, JalveDex.SkillFromType value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, (int)value);
    }
    /// <summary>
    /// Unchecked cast back from the varint.
    /// </summary>
    public static JalveDex.SkillFromType _Read_JalveDex_SkillFromType(NetworkReader reader)
    {
        return (JalveDex.SkillFromType)NetworkReaderExtensions.ReadVarInt(reader);
    }
    /// <summary>
    /// WordAwardType uses the same varint enum codec.
    /// </summary>
    public static void _Write_JalveDex_WordAwardType(NetworkWriter writer, JalveDex.WordAwardType value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, (int)value);
    }
    /// <summary>
    /// Unchecked cast, paired with the writer above.
    /// </summary>
    public static JalveDex.WordAwardType _Read_JalveDex_WordAwardType(NetworkReader reader)
    {
        return (JalveDex.WordAwardType)NetworkReaderExtensions.ReadVarInt(reader);
    }
    /// <summary>
    /// CollectionState is encoded as a varint of its int value.
    /// </summary>
    public static void _Write_CollectionState(NetworkWriter writer, CollectionState value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, (int)value);
    }
    /// <summary>
    /// Unchecked cast back from the varint.
    /// </summary>
    public static CollectionState _Read_CollectionState(NetworkReader reader)
    {
        return (CollectionState)NetworkReaderExtensions.ReadVarInt(reader);
    }
    /// <summary>
    /// Elements are written through Writer&lt;WeaponLibraryInfo&gt;, which is
    /// _Write_WeaponLibraryInfo, so each entry carries its own presence flag inside the list.
    /// </summary>
    public static void _Write_System_Collections_Generic_List_WeaponLibraryInfo(NetworkWriter writer, System.Collections.Generic.List<WeaponLibraryInfo> value)
    {
        NetworkWriterExtensions.WriteList<WeaponLibraryInfo>(writer, value);
    }
    /// <summary>
    /// WeaponLibraryInfo is a presence flag, then four varints, the wid string, an int array, a
    /// varint, a varlong ownerTime and a bool.
    /// </summary>
    public static void _Write_WeaponLibraryInfo(NetworkWriter writer, WeaponLibraryInfo value)
    {
        if (value is null)
        {
            NetworkWriterExtensions.WriteBool(writer, false);
            return;
        }
        NetworkWriterExtensions.WriteBool(writer, true);
        NetworkWriterExtensions.WriteVarInt(writer, value.uid);
        NetworkWriterExtensions.WriteVarInt(writer, value.weaponDefId);
        NetworkWriterExtensions.WriteVarInt(writer, value.weaponLevel);
        NetworkWriterExtensions.WriteVarInt(writer, value.equipSlot);
        NetworkWriterExtensions.WriteString(writer, value.outWeaponLibraryWid);
        // worldEntitys goes through the shared int-array helper, so its elements follow the
        // Writer<int> varint encoding.
        _Write_System_Int32Array(writer, value.worldEntitys);
        NetworkWriterExtensions.WriteVarInt(writer, value.RemainRefine);
        // ownerTime is a long, so it uses the varlong codec, and the reader must call ReadVarLong
        // at this position.
        NetworkWriterExtensions.WriteVarLong(writer, value.ownerTime);
        NetworkWriterExtensions.WriteBool(writer, value.hasEtching);
    }
    /// <summary>
    /// Each element is read through Reader&lt;WeaponLibraryInfo&gt;, so null entries come back as
    /// null.
    /// </summary>
    public static System.Collections.Generic.List<WeaponLibraryInfo> _Read_System_Collections_Generic_List_WeaponLibraryInfo(NetworkReader reader)
    {
        return NetworkReaderExtensions.ReadList<WeaponLibraryInfo>(reader);
    }
    /// <summary>
    /// The reader mirrors _Write_WeaponLibraryInfo: it returns null on a false flag, otherwise it
    /// reads the nine fields in the same order.
    /// </summary>
    public static WeaponLibraryInfo _Read_WeaponLibraryInfo(NetworkReader reader)
    {
        if (!NetworkReaderExtensions.ReadBool(reader)) return null;
        return new WeaponLibraryInfo {uid = NetworkReaderExtensions.ReadVarInt(reader), weaponDefId = NetworkReaderExtensions.ReadVarInt(reader), weaponLevel = NetworkReaderExtensions.ReadVarInt(reader), equipSlot = NetworkReaderExtensions.ReadVarInt(reader), outWeaponLibraryWid = NetworkReaderExtensions.ReadString(reader), worldEntitys = _Read_System_Int32Array(reader), RemainRefine = NetworkReaderExtensions.ReadVarInt(reader), ownerTime = NetworkReaderExtensions.ReadVarLong(reader), hasEtching = NetworkReaderExtensions.ReadBool(reader)};
    }
    /// <summary>
    /// Elements go through Writer&lt;TakeWeaponLibraryInfo&gt;, which is
    /// _Write_TakeWeaponLibraryInfo with its own presence flag.
    /// </summary>
    public static void _Write_System_Collections_Generic_List_TakeWeaponLibraryInfo(NetworkWriter writer, System.Collections.Generic.List<TakeWeaponLibraryInfo> value)
    {
        NetworkWriterExtensions.WriteList<TakeWeaponLibraryInfo>(writer, value);
    }
    /// <summary>
    /// Unlike WeaponLibraryInfo, uid here is a string, and the field set differs: there is no
    /// equipSlot or wid, and isGameWeaponLib is added. The two record types are therefore not
    /// byte-compatible.
    /// </summary>
    public static void _Write_TakeWeaponLibraryInfo(NetworkWriter writer, TakeWeaponLibraryInfo value)
    {
        if (value is null)
        {
            NetworkWriterExtensions.WriteBool(writer, false);
            return;
        }
        NetworkWriterExtensions.WriteBool(writer, true);
        // uid is written as a string, so the reader must use ReadString at this position, not
        // ReadVarInt.
        NetworkWriterExtensions.WriteString(writer, value.uid);
        NetworkWriterExtensions.WriteVarInt(writer, value.weaponDefId);
        NetworkWriterExtensions.WriteVarInt(writer, value.weaponLevel);
        _Write_System_Int32Array(writer, value.worldEntitys);
        NetworkWriterExtensions.WriteBool(writer, value.isGameWeaponLib);
        NetworkWriterExtensions.WriteVarLong(writer, value.ownerTime);
        NetworkWriterExtensions.WriteBool(writer, value.hasEtching);
    }
    /// <summary>
    /// Elements are decoded through Reader&lt;TakeWeaponLibraryInfo&gt;, registered as
    /// _Read_TakeWeaponLibraryInfo.
    /// </summary>
    public static System.Collections.Generic.List<TakeWeaponLibraryInfo> _Read_System_Collections_Generic_List_TakeWeaponLibraryInfo(NetworkReader reader)
    {
        return NetworkReaderExtensions.ReadList<TakeWeaponLibraryInfo>(reader);
    }
    /// <summary>
    /// Returns null on a false flag; otherwise it reads seven fields in the writer's order.
    /// </summary>
    public static TakeWeaponLibraryInfo _Read_TakeWeaponLibraryInfo(NetworkReader reader)
    {
        if (!NetworkReaderExtensions.ReadBool(reader)) return null;
        return new TakeWeaponLibraryInfo {uid = NetworkReaderExtensions.ReadString(reader), weaponDefId = NetworkReaderExtensions.ReadVarInt(reader), weaponLevel = NetworkReaderExtensions.ReadVarInt(reader), worldEntitys = _Read_System_Int32Array(reader), isGameWeaponLib = NetworkReaderExtensions.ReadBool(reader), ownerTime = NetworkReaderExtensions.ReadVarLong(reader), hasEtching = NetworkReaderExtensions.ReadBool(reader)};
    }
    /// <summary>
    /// FAModelStoreShowData is the widest record here. After the presence flag it writes two
    /// strings, nine varints, two varlongs, seven lists, an int array and a final varint.
    /// </summary>
    public static void _Write_FAModelStoreShowData(NetworkWriter writer, FAModelStoreShowData value)
    {
        if (value is null)
        {
            NetworkWriterExtensions.WriteBool(writer, false);
            return;
        }
        NetworkWriterExtensions.WriteBool(writer, true);
        NetworkWriterExtensions.WriteString(writer, value.GMName);
        NetworkWriterExtensions.WriteString(writer, value.SubTitleOrBossDisplayName);
        NetworkWriterExtensions.WriteVarInt(writer, value.CurStage);
        NetworkWriterExtensions.WriteVarInt(writer, value.PartnerId);
        NetworkWriterExtensions.WriteVarInt(writer, value.CurrentRoomDepth);
        NetworkWriterExtensions.WriteVarInt(writer, value.MaxRoomDepth);
        NetworkWriterExtensions.WriteVarInt(writer, value.PayTwice);
        NetworkWriterExtensions.WriteVarInt(writer, value.NoteInfo);
        NetworkWriterExtensions.WriteVarInt(writer, value.CostSeconds);
        NetworkWriterExtensions.WriteVarInt(writer, value.GameModeMaxSeconds);
        NetworkWriterExtensions.WriteVarInt(writer, value.IsNewCostTimeRecord);
        // TotalHurt and MaxHurt are longs, so they use the varlong codec, unlike the varint
        // counters before them.
        NetworkWriterExtensions.WriteVarLong(writer, value.TotalHurt);
        NetworkWriterExtensions.WriteVarLong(writer, value.MaxHurt);
        // Nested lists each write a count and then their elements. WordEntryData elements use
        // WordEntryDataSerializer, and tool entries use _Write_FAModelStoreShowToolEntry with a
        // per-element null flag.
        _Write_System_Collections_Generic_List_RougeSkill_WordEntryData(writer, value.CiTiaoEntries);
        _Write_System_Collections_Generic_List_FAModelStoreShowToolEntry(writer, value.ToolEntries);
        _Write_System_Collections_Generic_List_int(writer, value.liupaiList);
        _Write_System_Collections_Generic_List_WeaponItemData(writer, value.weaponItem);
        _Write_System_Collections_Generic_List_int(writer, value.pickEquipList);
        _Write_System_Collections_Generic_List_int(writer, value.pickBattleItemList);
        _Write_System_Collections_Generic_List_int(writer, value.pickMoneyList);
        // BossRoomDepths is an int[], not a List<int>, so it goes through the array helper; the
        // reader must use _Read_System_Int32Array here as well.
        _Write_System_Int32Array(writer, value.BossRoomDepths);
        NetworkWriterExtensions.WriteVarInt(writer, value.bossNum);
    }
    /// <summary>
    /// Elements go through Writer&lt;FAModelStoreShowToolEntry&gt;, so each entry gets its own
    /// presence bool.
    /// </summary>
    public static void _Write_System_Collections_Generic_List_FAModelStoreShowToolEntry(NetworkWriter writer, System.Collections.Generic.List<FAModelStoreShowToolEntry> value)
    {
        NetworkWriterExtensions.WriteList<FAModelStoreShowToolEntry>(writer, value);
    }
    /// <summary>
    /// A tool entry is a presence flag plus two varints: ItemId, then Count.
    /// </summary>
    public static void _Write_FAModelStoreShowToolEntry(NetworkWriter writer, FAModelStoreShowToolEntry value)
    {
        if (value is null)
        {
            NetworkWriterExtensions.WriteBool(writer, false);
            return;
        }
        NetworkWriterExtensions.WriteBool(writer, true);
        NetworkWriterExtensions.WriteVarInt(writer, value.ItemId);
        NetworkWriterExtensions.WriteVarInt(writer, value.Count);
    }
    /// <summary>
    /// Rebuilds the record in the writer's order. The object initializer runs its reads top to
    /// bottom, so adding a field in the middle of one method without the other shifts every later
    /// field.
    /// </summary>
    public static FAModelStoreShowData _Read_FAModelStoreShowData(NetworkReader reader)
    {
        if (!NetworkReaderExtensions.ReadBool(reader)) return null;
        return new FAModelStoreShowData {GMName = NetworkReaderExtensions.ReadString(reader), SubTitleOrBossDisplayName = NetworkReaderExtensions.ReadString(reader), CurStage = NetworkReaderExtensions.ReadVarInt(reader), PartnerId = NetworkReaderExtensions.ReadVarInt(reader), CurrentRoomDepth = NetworkReaderExtensions.ReadVarInt(reader), MaxRoomDepth = NetworkReaderExtensions.ReadVarInt(reader), PayTwice = NetworkReaderExtensions.ReadVarInt(reader), NoteInfo = NetworkReaderExtensions.ReadVarInt(reader), CostSeconds = NetworkReaderExtensions.ReadVarInt(reader), GameModeMaxSeconds = NetworkReaderExtensions.ReadVarInt(reader), IsNewCostTimeRecord = NetworkReaderExtensions.ReadVarInt(reader), TotalHurt = NetworkReaderExtensions.ReadVarLong(reader), MaxHurt = NetworkReaderExtensions.ReadVarLong(reader), CiTiaoEntries = _Read_System_Collections_Generic_List_RougeSkill_WordEntryData(reader), ToolEntries = _Read_System_Collections_Generic_List_FAModelStoreShowToolEntry(reader), liupaiList = _Read_System_Collections_Generic_List_int(reader), weaponItem = _Read_System_Collections_Generic_List_WeaponItemData(reader), pickEquipList = _Read_System_Collections_Generic_List_int(reader), pickBattleItemList = _Read_System_Collections_Generic_List_int(reader), pickMoneyList = _Read_System_Collections_Generic_List_int(reader), BossRoomDepths = _Read_System_Int32Array(reader), bossNum = NetworkReaderExtensions.ReadVarInt(reader)};
    }
    /// <summary>
    /// Elements are decoded through Reader&lt;FAModelStoreShowToolEntry&gt;, registered as
    /// _Read_FAModelStoreShowToolEntry.
    /// </summary>
    public static System.Collections.Generic.List<FAModelStoreShowToolEntry> _Read_System_Collections_Generic_List_FAModelStoreShowToolEntry(NetworkReader reader)
    {
        return NetworkReaderExtensions.ReadList<FAModelStoreShowToolEntry>(reader);
    }
    /// <summary>
    /// Returns null on a false flag; otherwise it reads ItemId and then Count.
    /// </summary>
    public static FAModelStoreShowToolEntry _Read_FAModelStoreShowToolEntry(NetworkReader reader)
    {
        if (!NetworkReaderExtensions.ReadBool(reader)) return null;
        return new FAModelStoreShowToolEntry {ItemId = NetworkReaderExtensions.ReadVarInt(reader), Count = NetworkReaderExtensions.ReadVarInt(reader)};
    }
    /// <summary>
    /// NetworkConnectType is encoded as a varint of its int value.
    /// </summary>
    public static void _Write_JalveDex_NetworkConnectType(NetworkWriter writer, JalveDex.NetworkConnectType value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, (int)value);
    }
    /// <summary>
    /// SelectState uses the same int-varint enum codec.
    /// </summary>
    public static void _Write_JalveDex_SelectState(NetworkWriter writer, JalveDex.SelectState value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, (int)value);
    }
    /// <summary>
    /// SyncPartnerData is a presence flag, three varints, an int list, a WeaponItemData list and
    /// two trailing varints.
    /// </summary>
    public static void _Write_RougeSkill_SyncPartnerData(NetworkWriter writer, RougeSkill.SyncPartnerData value)
    {
        if (value is null)
        {
            NetworkWriterExtensions.WriteBool(writer, false);
            return;
        }
        NetworkWriterExtensions.WriteBool(writer, true);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_cid);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_partnerID);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nLevel);
        _Write_System_Collections_Generic_List_int(writer, value.m_equipData);
        // The weapon list's elements use WeaponItemDataSerializer through the
        // Writer<WeaponItemData> slot.
        _Write_System_Collections_Generic_List_WeaponItemData(writer, value.m_weaponDatas);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_nCanReviveCount);
        NetworkWriterExtensions.WriteVarInt(writer, value.m_weaponVersion);
    }
    /// <summary>
    /// Unchecked cast from varint, pairing with _Write_JalveDex_NetworkConnectType.
    /// </summary>
    public static JalveDex.NetworkConnectType _Read_JalveDex_NetworkConnectType(NetworkReader reader)
    {
        return (JalveDex.NetworkConnectType)NetworkReaderExtensions.ReadVarInt(reader);
    }
    /// <summary>
    /// Unchecked cast from varint, pairing with _Write_JalveDex_SelectState.
    /// </summary>
    public static JalveDex.SelectState _Read_JalveDex_SelectState(NetworkReader reader)
    {
        return (JalveDex.SelectState)NetworkReaderExtensions.ReadVarInt(reader);
    }
    /// <summary>
    /// Mirrors the writer: returns null on a false flag, otherwise reads the seven fields in the
    /// same order.
    /// </summary>
    public static RougeSkill.SyncPartnerData _Read_RougeSkill_SyncPartnerData(NetworkReader reader)
    {
        if (!NetworkReaderExtensions.ReadBool(reader)) return null;
        return new RougeSkill.SyncPartnerData {m_cid = NetworkReaderExtensions.ReadVarInt(reader), m_partnerID = NetworkReaderExtensions.ReadVarInt(reader), m_nLevel = NetworkReaderExtensions.ReadVarInt(reader), m_equipData = _Read_System_Collections_Generic_List_int(reader), m_weaponDatas = _Read_System_Collections_Generic_List_WeaponItemData(reader), m_nCanReviveCount = NetworkReaderExtensions.ReadVarInt(reader), m_weaponVersion = NetworkReaderExtensions.ReadVarInt(reader)};
    }
    /// <summary>
    /// NetworkClientState is a varint of its int value.
    /// </summary>
    public static void _Write_JalveDex_NetworkClientState(NetworkWriter writer, JalveDex.NetworkClientState value)
    {
        NetworkWriterExtensions.WriteVarInt(writer, (int)value);
    }
    /// <summary>
    /// Unchecked cast back from the varint.
    /// </summary>
    public static JalveDex.NetworkClientState _Read_JalveDex_NetworkClientState(NetworkReader reader)
    {
        return (JalveDex.NetworkClientState)NetworkReaderExtensions.ReadVarInt(reader);
    }
    /// <summary>
    /// Unity calls this method before the first scene loads. Every Writer&lt;T&gt; and
    /// Reader&lt;T&gt; slot is therefore filled before any scene object can serialize through them.
    /// </summary>
    [UnityEngine.RuntimeInitializeOnLoadMethod(UnityEngine.RuntimeInitializeLoadType.BeforeSceneLoad)]
    public static void InitReadWriters()
    {
        // Each assignment stores a method in the static field of one closed generic type, such as
        // Writer<byte>. Assigning the same T again later would replace the earlier method. Because
        // lists and arrays look up these slots when they run, not when they are registered, the
        // order of lines in this method does not matter.
        Writer<byte>.write = NetworkWriterExtensions.WriteByte;
        Writer<byte?>.write = NetworkWriterExtensions.WriteByteNullable;
        Writer<sbyte>.write = NetworkWriterExtensions.WriteSByte;
        Writer<sbyte?>.write = NetworkWriterExtensions.WriteSByteNullable;
        Writer<char>.write = NetworkWriterExtensions.WriteChar;
        Writer<char?>.write = NetworkWriterExtensions.WriteCharNullable;
        Writer<bool>.write = NetworkWriterExtensions.WriteBool;
        Writer<bool?>.write = NetworkWriterExtensions.WriteBoolNullable;
        Writer<short>.write = NetworkWriterExtensions.WriteShort;
        Writer<short?>.write = NetworkWriterExtensions.WriteShortNullable;
        Writer<ushort>.write = NetworkWriterExtensions.WriteUShort;
        Writer<ushort?>.write = NetworkWriterExtensions.WriteUShortNullable;
        // Binding int to WriteVarInt makes every int element in the generic list and array helpers
        // a varint, including the int[] and List<int> helpers used by the records above.
        Writer<int>.write = NetworkWriterExtensions.WriteVarInt;
        Writer<int?>.write = NetworkWriterExtensions.WriteIntNullable;
        Writer<uint>.write = NetworkWriterExtensions.WriteVarUInt;
        Writer<uint?>.write = NetworkWriterExtensions.WriteUIntNullable;
        Writer<long>.write = NetworkWriterExtensions.WriteVarLong;
        Writer<long?>.write = NetworkWriterExtensions.WriteLongNullable;
        Writer<ulong>.write = NetworkWriterExtensions.WriteVarULong;
        Writer<ulong?>.write = NetworkWriterExtensions.WriteULongNullable;
        Writer<float>.write = NetworkWriterExtensions.WriteFloat;
        Writer<float?>.write = NetworkWriterExtensions.WriteFloatNullable;
        Writer<double>.write = NetworkWriterExtensions.WriteDouble;
        Writer<double?>.write = NetworkWriterExtensions.WriteDoubleNullable;
        Writer<decimal>.write = NetworkWriterExtensions.WriteDecimal;
        Writer<decimal?>.write = NetworkWriterExtensions.WriteDecimalNullable;
        Writer<System.Half>.write = NetworkWriterExtensions.WriteHalf;
        // string is registered so that generic collections of strings reuse the same string codec
        // as the direct WriteString calls in this class.
        Writer<string>.write = NetworkWriterExtensions.WriteString;
        Writer<byte[]>.write = NetworkWriterExtensions.WriteBytesAndSize;
        Writer<System.ArraySegment<byte>>.write = NetworkWriterExtensions.WriteArraySegmentAndSize;
        Writer<UnityEngine.Vector2>.write = NetworkWriterExtensions.WriteVector2;
        Writer<UnityEngine.Vector2?>.write = NetworkWriterExtensions.WriteVector2Nullable;
        Writer<UnityEngine.Vector3>.write = NetworkWriterExtensions.WriteVector3;
        Writer<UnityEngine.Vector3?>.write = NetworkWriterExtensions.WriteVector3Nullable;
        Writer<UnityEngine.Vector4>.write = NetworkWriterExtensions.WriteVector4;
        Writer<UnityEngine.Vector4?>.write = NetworkWriterExtensions.WriteVector4Nullable;
        Writer<UnityEngine.Vector2Int>.write = NetworkWriterExtensions.WriteVector2Int;
        Writer<UnityEngine.Vector2Int?>.write = NetworkWriterExtensions.WriteVector2IntNullable;
        Writer<UnityEngine.Vector3Int>.write = NetworkWriterExtensions.WriteVector3Int;
        Writer<UnityEngine.Vector3Int?>.write = NetworkWriterExtensions.WriteVector3IntNullable;
        Writer<UnityEngine.Color>.write = NetworkWriterExtensions.WriteColor;
        Writer<UnityEngine.Color?>.write = NetworkWriterExtensions.WriteColorNullable;
        Writer<UnityEngine.Color32>.write = NetworkWriterExtensions.WriteColor32;
        Writer<UnityEngine.Color32?>.write = NetworkWriterExtensions.WriteColor32Nullable;
        Writer<UnityEngine.Quaternion>.write = NetworkWriterExtensions.WriteQuaternion;
        Writer<UnityEngine.Quaternion?>.write = NetworkWriterExtensions.WriteQuaternionNullable;
        Writer<UnityEngine.Rect>.write = NetworkWriterExtensions.WriteRect;
        Writer<UnityEngine.Rect?>.write = NetworkWriterExtensions.WriteRectNullable;
        Writer<UnityEngine.Plane>.write = NetworkWriterExtensions.WritePlane;
        Writer<UnityEngine.Plane?>.write = NetworkWriterExtensions.WritePlaneNullable;
        Writer<UnityEngine.Ray>.write = NetworkWriterExtensions.WriteRay;
        Writer<UnityEngine.Ray?>.write = NetworkWriterExtensions.WriteRayNullable;
        Writer<UnityEngine.LayerMask>.write = NetworkWriterExtensions.WriteLayerMask;
        Writer<UnityEngine.LayerMask?>.write = NetworkWriterExtensions.WriteLayerMaskNullable;
        Writer<UnityEngine.Matrix4x4>.write = NetworkWriterExtensions.WriteMatrix4x4;
        Writer<UnityEngine.Matrix4x4?>.write = NetworkWriterExtensions.WriteMatrix4x4Nullable;
        Writer<System.Guid>.write = NetworkWriterExtensions.WriteGuid;
        Writer<System.Guid?>.write = NetworkWriterExtensions.WriteGuidNullable;
        // Unity and Mirror object references get writers here as well, so collections of them can
        // be serialized through the same generic lookup.
        Writer<NetworkIdentity>.write = NetworkWriterExtensions.WriteNetworkIdentity;
        Writer<NetworkBehaviour>.write = NetworkWriterExtensions.WriteNetworkBehaviour;
        Writer<UnityEngine.Transform>.write = NetworkWriterExtensions.WriteTransform;
        Writer<UnityEngine.GameObject>.write = NetworkWriterExtensions.WriteGameObject;
        Writer<System.Uri>.write = NetworkWriterExtensions.WriteUri;
        Writer<UnityEngine.Texture2D>.write = NetworkWriterExtensions.WriteTexture2D;
        Writer<UnityEngine.Sprite>.write = NetworkWriterExtensions.WriteSprite;
        Writer<System.DateTime>.write = NetworkWriterExtensions.WriteDateTime;
        Writer<System.DateTime?>.write = NetworkWriterExtensions.WriteDateTimeNullable;
        // From here on, the message and record writers defined in this class are registered, each
        // under its own type.
        Writer<TimeSnapshotMessage>.write = _Write_Mirror_TimeSnapshotMessage;
        Writer<ReadyMessage>.write = _Write_Mirror_ReadyMessage;
        Writer<NotReadyMessage>.write = _Write_Mirror_NotReadyMessage;
        Writer<AddPlayerMessage>.write = _Write_Mirror_AddPlayerMessage;
        Writer<SceneMessage>.write = _Write_Mirror_SceneMessage;
        Writer<SceneOperation>.write = _Write_Mirror_SceneOperation;
        Writer<CommandMessage>.write = _Write_Mirror_CommandMessage;
        Writer<RpcMessage>.write = _Write_Mirror_RpcMessage;
        Writer<SpawnMessage>.write = _Write_Mirror_SpawnMessage;
        Writer<SpawnFlags>.write = _Write_Mirror_SpawnFlags;
        Writer<ChangeOwnerMessage>.write = _Write_Mirror_ChangeOwnerMessage;
        Writer<ObjectSpawnStartedMessage>.write = _Write_Mirror_ObjectSpawnStartedMessage;
        Writer<ObjectSpawnFinishedMessage>.write = _Write_Mirror_ObjectSpawnFinishedMessage;
        Writer<ObjectDestroyMessage>.write = _Write_Mirror_ObjectDestroyMessage;
        Writer<ObjectHideMessage>.write = _Write_Mirror_ObjectHideMessage;
        Writer<EntityStateMessage>.write = _Write_Mirror_EntityStateMessage;
        Writer<EntityStateMessageUnreliableBaseline>.write = _Write_Mirror_EntityStateMessageUnreliableBaseline;
        Writer<EntityStateMessageUnreliableDelta>.write = _Write_Mirror_EntityStateMessageUnreliableDelta;
        Writer<NetworkPingMessage>.write = _Write_Mirror_NetworkPingMessage;
        Writer<NetworkPongMessage>.write = _Write_Mirror_NetworkPongMessage;
        // The next group binds types to methods in other serializer classes; their byte layouts
        // are defined by those methods, not here.
        Writer<SyncData>.write = SyncDataReaderWriter.WriteSyncData;
        Writer<PredictedSyncData>.write = PredictedSyncDataReadWrite.WritePredictedSyncData;
        Writer<Mirror.Discovery.ServerRequest>.write = _Write_Mirror_Discovery_ServerRequest;
        Writer<Mirror.Discovery.ServerResponse>.write = _Write_Mirror_Discovery_ServerResponse;
        Writer<global::BobmParam>.write = BobmParamSerializer.WriteBombParam;
        Writer<JalveDex.BobmData>.write = BombDataSerializer.WriteBombData;
        Writer<global::DamageFromData>.write = DamageFromDataSerializer.WriteDamageFromData;
        Writer<global::DamageInfo_C>.write = DamageInfo_CSerializer.WriteDamageInfo_C;
        // DropItemData's writer is WriteDropItemData, while its reader, registered further down,
        // is ReadItem. The two must stay format-compatible even though their names do not match.
        Writer<JalveDex.DropItemData>.write = DropItemDataSerializer.WriteDropItemData;
        Writer<HurtDataForShow>.write = HurtDataForShowSerializer.WriteHurtDataForShow;
        // Jagged int[][] has its own serializer, so it does not go through the int[] array helper
        // registered further down.
        Writer<int[][]>.write = IntArray2DSerialzer.WriteIntArray2D;
        Writer<System.Collections.Generic.Dictionary<int, int>>.write = IntIntDictionarySerializer.WriteDictionary;
        Writer<JalveDex.MapItemData>.write = MapItemDataSerializer.WriteMapItemData;
        Writer<MonsterShowItemData>.write = MonsterShowItemDataSerializer.WriteMonsterShowItemData;
        Writer<NetworkPos>.write = NetworkPosSerializer.WriteNetworkPos;
        Writer<JalveDex.NpcData>.write = NpcDataSerializer.WriteNpcData;
        Writer<WeaponProjectileCreateBatch>.write = ProjectileDataSerializer.WriteWeaponProjectileCreateBatch;
        Writer<TrueSync.ProjectileData>.write = ProjectileDataSerializer.WriteProjectileData;
        Writer<ProjectileEventReport>.write = ProjectileEventReportSerializer.WriteProjectileEventReport;
        Writer<ProjectileHitReport>.write = ProjectileHitReportSerializer.WriteProjectileHitReport;
        Writer<ProjectileInfo>.write = ProjectileInfoSerializer.WriteProjectileInfo;
        Writer<JalveDex.SkillAimContext>.write = SkillAimContextSerializer.WriteSkillAimContext;
        Writer<RougeSkill.SyncGoodsData>.write = SyncGoodsDataSerializer.WriteSyncGoodsData;
        Writer<RougeSkill.SyncSkillActionData>.write = SyncSkillActionDataSerializer.WriteSyncSkillActionData;
        Writer<RougeSkill.SyncSkillInfoData>.write = SyncSkillInfoDataSerializer.WriteSyncSkillInfoData;
        Writer<RougeSkill.SyncStoreData>.write = SyncStoreDataSerializer.WriteSyncStoreData;
        Writer<global::TempAttrData>.write = TempAttrDataSerializer.WriteTempAttrData;
        Writer<JalveDex.TreasureData>.write = TreasureDataSerializer.WriteTreasureData;
        Writer<WeaponItemData>.write = WeaponItemDataSerializer.WriteWeaponItemData;
        Writer<RougeSkill.WordEntryData>.write = WordEntryDataSerializer.WriteWordEntryData;
        Writer<ProjectKey>.write = ProjectKeySerializer.WriteProjectKey;
        Writer<RougeSkill.SyncSkillActionEntry>.write = RougeSkill.SyncSkillActionEntrySerializer.WriteSyncSkillActionEntry;
        Writer<JalveDex.SkillKey>.write = JalveDex.SkillKeySerializer.WriteSkillKey;
        // Game message writers defined in this class are registered from here on. The global::
        // prefix makes these names resolve to the global namespace rather than anything inside
        // Mirror.
        Writer<global::CreateHeroMessage>.write = _Write_CreateHeroMessage;
        Writer<global::CreateTreasureMessage>.write = _Write_CreateTreasureMessage;
        Writer<global::StartBattleMessage>.write = _Write_StartBattleMessage;
        // Registering int[] makes this class's array helper the writer for any generic collection
        // or field of type int[].
        Writer<int[]>.write = _Write_System_Int32Array;
        Writer<Battle.ServerMatchMessage>.write = _Write_Battle_ServerMatchMessage;
        Writer<Battle.ServerMatchOperation>.write = _Write_Battle_ServerMatchOperation;
        Writer<Battle.ClientMatchMessage>.write = _Write_Battle_ClientMatchMessage;
        Writer<Battle.ClientMatchOperation>.write = _Write_Battle_ClientMatchOperation;
        Writer<Battle.MatchInfo[]>.write = _Write_Battle_MatchInfoArray;
        Writer<Battle.MatchInfo>.write = _Write_Battle_MatchInfo;
        Writer<Battle.PlayerInfo[]>.write = _Write_Battle_PlayerInfoArray;
        Writer<Battle.PlayerInfo>.write = _Write_Battle_PlayerInfo;
        Writer<JalveDex.GameMode>.write = _Write_JalveDex_GameMode;
        // Both the list type and its element type are registered, so WriteList can find
        // Writer<BossRoomInfo> for each element.
        Writer<System.Collections.Generic.List<JalveDex.BossRoomInfo>>.write = _Write_System_Collections_Generic_List_JalveDex_BossRoomInfo;
        Writer<JalveDex.BossRoomInfo>.write = _Write_JalveDex_BossRoomInfo;
        Writer<JalveDex.FAUnitMode.GFReason>.write = _Write_JalveDex_FAUnitMode_GFReason;
        Writer<JalveDex.GamePlayStatus>.write = _Write_JalveDex_GamePlayStatus;
        Writer<System.Collections.Generic.List<RougeSkill.WordEntryData>>.write = _Write_System_Collections_Generic_List_RougeSkill_WordEntryData;
        Writer<JalveDex.NpcSvrType>.write = _Write_JalveDex_NpcSvrType;
        Writer<System.Collections.Generic.List<WeaponItemData>>.write = _Write_System_Collections_Generic_List_WeaponItemData;
        Writer<System.Collections.Generic.List<NetworkPos>>.write = _Write_System_Collections_Generic_List_NetworkPos;
        Writer<ForceType>.write = _Write_ForceType;
        Writer<JalveDex.SyncAreaTargetData>.write = _Write_JalveDex_SyncAreaTargetData;
        Writer<TrueSync.BuffIDKey>.write = _Write_TrueSync_BuffIDKey;
        Writer<SyncBuffInfo>.write = _Write_SyncBuffInfo;
        Writer<JalveDex.SyncMonsterData>.write = _Write_JalveDex_SyncMonsterData;
        // List<int> is registered with the shared helper that also serves the monster, partner and
        // show-data records.
        Writer<System.Collections.Generic.List<int>>.write = _Write_System_Collections_Generic_List_int;
        Writer<RougeSkill.MChestCode>.write = _Write_RougeSkill_MChestCode;
        Writer<JalveDex.DropItemHelper.Reason>.write = _Write_JalveDex_DropItemHelper_Reason;
        Writer<JalveDex.DropItemData[]>.write = _Write_JalveDex_DropItemDataArray;
        Writer<JalveDex.SkillFromType>.write = _Write_JalveDex_SkillFromType;
        Writer<JalveDex.WordAwardType>.write = _Write_JalveDex_WordAwardType;
        Writer<CollectionState>.write = _Write_CollectionState;
        Writer<System.Collections.Generic.List<WeaponLibraryInfo>>.write = _Write_System_Collections_Generic_List_WeaponLibraryInfo;
        Writer<WeaponLibraryInfo>.write = _Write_WeaponLibraryInfo;
        Writer<System.Collections.Generic.List<TakeWeaponLibraryInfo>>.write = _Write_System_Collections_Generic_List_TakeWeaponLibraryInfo;
        Writer<TakeWeaponLibraryInfo>.write = _Write_TakeWeaponLibraryInfo;
        Writer<FAModelStoreShowData>.write = _Write_FAModelStoreShowData;
        Writer<System.Collections.Generic.List<FAModelStoreShowToolEntry>>.write = _Write_System_Collections_Generic_List_FAModelStoreShowToolEntry;
        Writer<FAModelStoreShowToolEntry>.write = _Write_FAModelStoreShowToolEntry;
        Writer<JalveDex.NetworkConnectType>.write = _Write_JalveDex_NetworkConnectType;
        Writer<JalveDex.SelectState>.write = _Write_JalveDex_SelectState;
        Writer<RougeSkill.SyncPartnerData>.write = _Write_RougeSkill_SyncPartnerData;
        Writer<JalveDex.NetworkClientState>.write = _Write_JalveDex_NetworkClientState;
        // The reader block mirrors the writer block, binding each type to the method that decodes
        // what its writer produced.
        Reader<byte>.read = NetworkReaderExtensions.ReadByte;
        Reader<byte?>.read = NetworkReaderExtensions.ReadByteNullable;
        Reader<sbyte>.read = NetworkReaderExtensions.ReadSByte;
        Reader<sbyte?>.read = NetworkReaderExtensions.ReadSByteNullable;
        Reader<char>.read = NetworkReaderExtensions.ReadChar;
        Reader<char?>.read = NetworkReaderExtensions.ReadCharNullable;
        Reader<bool>.read = NetworkReaderExtensions.ReadBool;
        Reader<bool?>.read = NetworkReaderExtensions.ReadBoolNullable;
        Reader<short>.read = NetworkReaderExtensions.ReadShort;
        Reader<short?>.read = NetworkReaderExtensions.ReadShortNullable;
        Reader<ushort>.read = NetworkReaderExtensions.ReadUShort;
        Reader<ushort?>.read = NetworkReaderExtensions.ReadUShortNullable;
        // ReadVarInt pairs with the Writer<int> binding to WriteVarInt. Changing only one of these
        // two lines would break every int collection.
        Reader<int>.read = NetworkReaderExtensions.ReadVarInt;
        Reader<int?>.read = NetworkReaderExtensions.ReadIntNullable;
        Reader<uint>.read = NetworkReaderExtensions.ReadVarUInt;
        Reader<uint?>.read = NetworkReaderExtensions.ReadUIntNullable;
        Reader<long>.read = NetworkReaderExtensions.ReadVarLong;
        Reader<long?>.read = NetworkReaderExtensions.ReadLongNullable;
        Reader<ulong>.read = NetworkReaderExtensions.ReadVarULong;
        Reader<ulong?>.read = NetworkReaderExtensions.ReadULongNullable;
        Reader<float>.read = NetworkReaderExtensions.ReadFloat;
        Reader<float?>.read = NetworkReaderExtensions.ReadFloatNullable;
        Reader<double>.read = NetworkReaderExtensions.ReadDouble;
        Reader<double?>.read = NetworkReaderExtensions.ReadDoubleNullable;
        Reader<decimal>.read = NetworkReaderExtensions.ReadDecimal;
        Reader<decimal?>.read = NetworkReaderExtensions.ReadDecimalNullable;
        Reader<System.Half>.read = NetworkReaderExtensions.ReadHalf;
        Reader<string>.read = NetworkReaderExtensions.ReadString;
        Reader<byte[]>.read = NetworkReaderExtensions.ReadBytesAndSize;
        Reader<System.ArraySegment<byte>>.read = NetworkReaderExtensions.ReadArraySegmentAndSize;
        Reader<UnityEngine.Vector2>.read = NetworkReaderExtensions.ReadVector2;
        Reader<UnityEngine.Vector2?>.read = NetworkReaderExtensions.ReadVector2Nullable;
        Reader<UnityEngine.Vector3>.read = NetworkReaderExtensions.ReadVector3;
        Reader<UnityEngine.Vector3?>.read = NetworkReaderExtensions.ReadVector3Nullable;
        Reader<UnityEngine.Vector4>.read = NetworkReaderExtensions.ReadVector4;
        Reader<UnityEngine.Vector4?>.read = NetworkReaderExtensions.ReadVector4Nullable;
        Reader<UnityEngine.Vector2Int>.read = NetworkReaderExtensions.ReadVector2Int;
        Reader<UnityEngine.Vector2Int?>.read = NetworkReaderExtensions.ReadVector2IntNullable;
        Reader<UnityEngine.Vector3Int>.read = NetworkReaderExtensions.ReadVector3Int;
        Reader<UnityEngine.Vector3Int?>.read = NetworkReaderExtensions.ReadVector3IntNullable;
        Reader<UnityEngine.Color>.read = NetworkReaderExtensions.ReadColor;
        Reader<UnityEngine.Color?>.read = NetworkReaderExtensions.ReadColorNullable;
        Reader<UnityEngine.Color32>.read = NetworkReaderExtensions.ReadColor32;
        Reader<UnityEngine.Color32?>.read = NetworkReaderExtensions.ReadColor32Nullable;
        Reader<UnityEngine.Quaternion>.read = NetworkReaderExtensions.ReadQuaternion;
        Reader<UnityEngine.Quaternion?>.read = NetworkReaderExtensions.ReadQuaternionNullable;
        Reader<UnityEngine.Rect>.read = NetworkReaderExtensions.ReadRect;
        Reader<UnityEngine.Rect?>.read = NetworkReaderExtensions.ReadRectNullable;
        Reader<UnityEngine.Plane>.read = NetworkReaderExtensions.ReadPlane;
        Reader<UnityEngine.Plane?>.read = NetworkReaderExtensions.ReadPlaneNullable;
        Reader<UnityEngine.Ray>.read = NetworkReaderExtensions.ReadRay;
        Reader<UnityEngine.Ray?>.read = NetworkReaderExtensions.ReadRayNullable;
        Reader<UnityEngine.LayerMask>.read = NetworkReaderExtensions.ReadLayerMask;
        Reader<UnityEngine.LayerMask?>.read = NetworkReaderExtensions.ReadLayerMaskNullable;
        Reader<UnityEngine.Matrix4x4>.read = NetworkReaderExtensions.ReadMatrix4x4;
        Reader<UnityEngine.Matrix4x4?>.read = NetworkReaderExtensions.ReadMatrix4x4Nullable;
        Reader<System.Guid>.read = NetworkReaderExtensions.ReadGuid;
        Reader<System.Guid?>.read = NetworkReaderExtensions.ReadGuidNullable;
        Reader<NetworkIdentity>.read = NetworkReaderExtensions.ReadNetworkIdentity;
        Reader<NetworkBehaviour>.read = NetworkReaderExtensions.ReadNetworkBehaviour;
        // This reader slot has no counterpart assignment in the writer block above.
        Reader<NetworkBehaviourSyncVar>.read = NetworkReaderExtensions.ReadNetworkBehaviourSyncVar;
        Reader<UnityEngine.Transform>.read = NetworkReaderExtensions.ReadTransform;
        Reader<UnityEngine.GameObject>.read = NetworkReaderExtensions.ReadGameObject;
        Reader<System.Uri>.read = NetworkReaderExtensions.ReadUri;
        Reader<UnityEngine.Texture2D>.read = NetworkReaderExtensions.ReadTexture2D;
        Reader<UnityEngine.Sprite>.read = NetworkReaderExtensions.ReadSprite;
        Reader<System.DateTime>.read = NetworkReaderExtensions.ReadDateTime;
        Reader<System.DateTime?>.read = NetworkReaderExtensions.ReadDateTimeNullable;
        // This is the start of the readers defined in this class. Each one must consume exactly
        // the bytes its registered writer produced.
        Reader<TimeSnapshotMessage>.read = _Read_Mirror_TimeSnapshotMessage;
        Reader<ReadyMessage>.read = _Read_Mirror_ReadyMessage;
        Reader<NotReadyMessage>.read = _Read_Mirror_NotReadyMessage;
        Reader<AddPlayerMessage>.read = _Read_Mirror_AddPlayerMessage;
        Reader<SceneMessage>.read = _Read_Mirror_SceneMessage;
        Reader<SceneOperation>.read = _Read_Mirror_SceneOperation;
        Reader<CommandMessage>.read = _Read_Mirror_CommandMessage;
        Reader<RpcMessage>.read = _Read_Mirror_RpcMessage;
        Reader<SpawnMessage>.read = _Read_Mirror_SpawnMessage;
        Reader<SpawnFlags>.read = _Read_Mirror_SpawnFlags;
        Reader<ChangeOwnerMessage>.read = _Read_Mirror_ChangeOwnerMessage;
        Reader<ObjectSpawnStartedMessage>.read = _Read_Mirror_ObjectSpawnStartedMessage;
        Reader<ObjectSpawnFinishedMessage>.read = _Read_Mirror_ObjectSpawnFinishedMessage;
        Reader<ObjectDestroyMessage>.read = _Read_Mirror_ObjectDestroyMessage;
        Reader<ObjectHideMessage>.read = _Read_Mirror_ObjectHideMessage;
        Reader<EntityStateMessage>.read = _Read_Mirror_EntityStateMessage;
        Reader<EntityStateMessageUnreliableBaseline>.read = _Read_Mirror_EntityStateMessageUnreliableBaseline;
        Reader<EntityStateMessageUnreliableDelta>.read = _Read_Mirror_EntityStateMessageUnreliableDelta;
        Reader<NetworkPingMessage>.read = _Read_Mirror_NetworkPingMessage;
        Reader<NetworkPongMessage>.read = _Read_Mirror_NetworkPongMessage;
        // These are the readers from other serializer classes, paired one for one with the writer
        // group that starts at SyncData.
        Reader<SyncData>.read = SyncDataReaderWriter.ReadSyncData;
        Reader<PredictedSyncData>.read = PredictedSyncDataReadWrite.ReadPredictedSyncData;
        Reader<Mirror.Discovery.ServerRequest>.read = _Read_Mirror_Discovery_ServerRequest;
        Reader<Mirror.Discovery.ServerResponse>.read = _Read_Mirror_Discovery_ServerResponse;
        Reader<global::BobmParam>.read = BobmParamSerializer.ReadBombParam;
        Reader<JalveDex.BobmData>.read = BombDataSerializer.ReadBombData;
        Reader<global::DamageFromData>.read = DamageFromDataSerializer.ReadDamageFromData;
        Reader<global::DamageInfo_C>.read = DamageInfo_CSerializer.ReadDamageInfo_C;
        // ReadItem pairs with WriteDropItemData, which is registered as the writer for
        // DropItemData.
        Reader<JalveDex.DropItemData>.read = DropItemDataSerializer.ReadItem;
        Reader<HurtDataForShow>.read = HurtDataForShowSerializer.ReadHurtDataForShow;
        Reader<int[][]>.read = IntArray2DSerialzer.ReadIntArray2D;
        Reader<System.Collections.Generic.Dictionary<int, int>>.read = IntIntDictionarySerializer.ReadDictionary;
        Reader<JalveDex.MapItemData>.read = MapItemDataSerializer.ReadMapItemData;
        Reader<MonsterShowItemData>.read = MonsterShowItemDataSerializer.ReadMonsterShowItemData;
        Reader<NetworkPos>.read = NetworkPosSerializer.ReadNetworkPos;
        Reader<JalveDex.NpcData>.read = NpcDataSerializer.ReadNpcData;
        Reader<WeaponProjectileCreateBatch>.read = ProjectileDataSerializer.ReadWeaponProjectileCreateBatch;
        Reader<TrueSync.ProjectileData>.read = ProjectileDataSerializer.ReadProjectileData;
        Reader<ProjectileEventReport>.read = ProjectileEventReportSerializer.ReadProjectileEventReport;
        Reader<ProjectileHitReport>.read = ProjectileHitReportSerializer.ReadProjectileHitReport;
        Reader<ProjectileInfo>.read = ProjectileInfoSerializer.ReadProjectileInfo;
        Reader<JalveDex.SkillAimContext>.read = SkillAimContextSerializer.ReadSkillAimContext;
        Reader<RougeSkill.SyncGoodsData>.read = SyncGoodsDataSerializer.ReadSyncGoodsData;
        Reader<RougeSkill.SyncSkillActionData>.read = SyncSkillActionDataSerializer.ReadSyncSkillActionData;
        Reader<RougeSkill.SyncSkillInfoData>.read = SyncSkillInfoDataSerializer.ReadSyncSkillInfoData;
        Reader<RougeSkill.SyncStoreData>.read = SyncStoreDataSerializer.ReadSyncStoreData;
        Reader<global::TempAttrData>.read = TempAttrDataSerializer.ReadTempAttrData;
        Reader<JalveDex.TreasureData>.read = TreasureDataSerializer.ReadTreasureData;
        Reader<WeaponItemData>.read = WeaponItemDataSerializer.ReadWeaponItemData;
        Reader<RougeSkill.WordEntryData>.read = WordEntryDataSerializer.ReadWordEntryData;
        Reader<ProjectKey>.read = ProjectKeySerializer.ReadProjectKey;
        Reader<RougeSkill.SyncSkillActionEntry>.read = RougeSkill.SyncSkillActionEntrySerializer.ReadSyncSkillActionEntry;
        Reader<JalveDex.SkillKey>.read = JalveDex.SkillKeySerializer.ReadSkillKey;
        // This is the start of the game message and record readers defined in this class.
        Reader<global::CreateHeroMessage>.read = _Read_CreateHeroMessage;
        Reader<global::CreateTreasureMessage>.read = _Read_CreateTreasureMessage;
        Reader<global::StartBattleMessage>.read = _Read_StartBattleMessage;
        // With int[] registered here, ReadArray<int[]> and any generic field of type int[] decode
        // through _Read_System_Int32Array.
        Reader<int[]>.read = _Read_System_Int32Array;
        Reader<Battle.ServerMatchMessage>.read = _Read_Battle_ServerMatchMessage;
        Reader<Battle.ServerMatchOperation>.read = _Read_Battle_ServerMatchOperation;
        Reader<Battle.ClientMatchMessage>.read = _Read_Battle_ClientMatchMessage;
        Reader<Battle.ClientMatchOperation>.read = _Read_Battle_ClientMatchOperation;
        Reader<Battle.MatchInfo[]>.read = _Read_Battle_MatchInfoArray;
        Reader<Battle.MatchInfo>.read = _Read_Battle_MatchInfo;
        Reader<Battle.PlayerInfo[]>.read = _Read_Battle_PlayerInfoArray;
        Reader<Battle.PlayerInfo>.read = _Read_Battle_PlayerInfo;
        Reader<JalveDex.GameMode>.read = _Read_JalveDex_GameMode;
        // The list reader finds each element's reader through Reader<JalveDex.BossRoomInfo>, which
        // is assigned on the next line.
        Reader<System.Collections.Generic.List<JalveDex.BossRoomInfo>>.read = _Read_System_Collections_Generic_List_JalveDex_BossRoomInfo;
        Reader<JalveDex.BossRoomInfo>.read = _Read_JalveDex_BossRoomInfo;
        Reader<JalveDex.FAUnitMode.GFReason>.read = _Read_JalveDex_FAUnitMode_GFReason;
        Reader<JalveDex.GamePlayStatus>.read = _Read_JalveDex_GamePlayStatus;
        Reader<System.Collections.Generic.List<RougeSkill.WordEntryData>>.read = _Read_System_Collections_Generic_List_RougeSkill_WordEntryData;
        Reader<JalveDex.NpcSvrType>.read = _Read_JalveDex_NpcSvrType;
        Reader<System.Collections.Generic.List<WeaponItemData>>.read = _Read_System_Collections_Generic_List_WeaponItemData;
        Reader<System.Collections.Generic.List<NetworkPos>>.read = _Read_System_Collections_Generic_List_NetworkPos;
        Reader<ForceType>.read = _Read_ForceType;
        Reader<JalveDex.SyncAreaTargetData>.read = _Read_JalveDex_SyncAreaTargetData;
        Reader<TrueSync.BuffIDKey>.read = _Read_TrueSync_BuffIDKey;
        Reader<SyncBuffInfo>.read = _Read_SyncBuffInfo;
        Reader<JalveDex.SyncMonsterData>.read = _Read_JalveDex_SyncMonsterData;
        // This is the shared List<int> reader used by the monster, partner and show-data records.
        Reader<System.Collections.Generic.List<int>>.read = _Read_System_Collections_Generic_List_int;
        Reader<RougeSkill.MChestCode>.read = _Read_RougeSkill_MChestCode;
        Reader<JalveDex.DropItemHelper.Reason>.read = _Read_JalveDex_DropItemHelper_Reason;
        Reader<JalveDex.DropItemData[]>.read = _Read_JalveDex_DropItemDataArray;
        Reader<JalveDex.SkillFromType>.read = _Read_JalveDex_SkillFromType;
        Reader<JalveDex.WordAwardType>.read = _Read_JalveDex_WordAwardType;
        Reader<CollectionState>.read = _Read_CollectionState;
        Reader<System.Collections.Generic.List<WeaponLibraryInfo>>.read = _Read_System_Collections_Generic_List_WeaponLibraryInfo;
        Reader<WeaponLibraryInfo>.read = _Read_WeaponLibraryInfo;
        Reader<System.Collections.Generic.List<TakeWeaponLibraryInfo>>.read = _Read_System_Collections_Generic_List_TakeWeaponLibraryInfo;
        Reader<TakeWeaponLibraryInfo>.read = _Read_TakeWeaponLibraryInfo;
        Reader<FAModelStoreShowData>.read = _Read_FAModelStoreShowData;
        Reader<System.Collections.Generic.List<FAModelStoreShowToolEntry>>.read = _Read_System_Collections_Generic_List_FAModelStoreShowToolEntry;
        Reader<FAModelStoreShowToolEntry>.read = _Read_FAModelStoreShowToolEntry;
        Reader<JalveDex.NetworkConnectType>.read = _Read_JalveDex_NetworkConnectType;
        Reader<JalveDex.SelectState>.read = _Read_JalveDex_SelectState;
        Reader<RougeSkill.SyncPartnerData>.read = _Read_RougeSkill_SyncPartnerData;
        // NetworkClientState is the last type registered. A new type added to this class needs
        // both a Writer<T> line and a Reader<T> line in this method to be usable through the
        // generic slots.
        Reader<JalveDex.NetworkClientState>.read = _Read_JalveDex_NetworkClientState;
    }
}
}
