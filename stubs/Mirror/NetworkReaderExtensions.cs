// Stand-in for Mirror's NetworkReaderExtensions: the readers GeneratedNetworkCode registers, each the inverse of its
// NetworkWriterExtensions writer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace Mirror
{
    public static partial class NetworkReaderExtensions
    {
        static readonly UTF8Encoding encoding = new UTF8Encoding(false, true);

        public static byte ReadByte(this NetworkReader reader) => reader.ReadByte();
        public static sbyte ReadSByte(this NetworkReader reader) => (sbyte)reader.ReadByte();
        public static char ReadChar(this NetworkReader reader) => (char)reader.ReadFixed(2);
        public static bool ReadBool(this NetworkReader reader) => reader.ReadByte() != 0;
        public static short ReadShort(this NetworkReader reader) => (short)reader.ReadFixed(2);
        public static ushort ReadUShort(this NetworkReader reader) => (ushort)reader.ReadFixed(2);
        public static int ReadInt(this NetworkReader reader) => (int)reader.ReadFixed(4);
        public static uint ReadUInt(this NetworkReader reader) => (uint)reader.ReadFixed(4);
        public static long ReadLong(this NetworkReader reader) => (long)reader.ReadFixed(8);
        public static ulong ReadULong(this NetworkReader reader) => reader.ReadFixed(8);
        public static float ReadFloat(this NetworkReader reader) => BitConverter.Int32BitsToSingle((int)reader.ReadFixed(4));
        public static double ReadDouble(this NetworkReader reader) => BitConverter.Int64BitsToDouble((long)reader.ReadFixed(8));
        public static Half ReadHalf(this NetworkReader reader) => BitConverter.UInt16BitsToHalf((ushort)reader.ReadFixed(2));

        public static decimal ReadDecimal(this NetworkReader reader) =>
            new decimal(new[] { reader.ReadInt(), reader.ReadInt(), reader.ReadInt(), reader.ReadInt() });

        public static ulong ReadVarULong(this NetworkReader reader)
        {
            ulong value = 0;
            for (int shift = 0; shift < 70; shift += 7)
            {
                byte b = reader.ReadByte();
                value |= (ulong)(b & 0x7F) << shift;
                if ((b & 0x80) == 0) return value;
            }
            throw new InvalidDataException("NetworkReader: varint longer than 10 bytes");
        }

        public static uint ReadVarUInt(this NetworkReader reader) => checked((uint)reader.ReadVarULong());

        public static long ReadVarLong(this NetworkReader reader)
        {
            ulong zigzag = reader.ReadVarULong();
            return (long)(zigzag >> 1) ^ -(long)(zigzag & 1);
        }

        public static int ReadVarInt(this NetworkReader reader) => checked((int)reader.ReadVarLong());

        /// <summary>count+1 prefix; -1 means null.</summary>
        static int ReadSize(NetworkReader reader)
        {
            uint size = reader.ReadVarUInt();
            if (size > 0 && size - 1 > reader.Remaining)
                throw new EndOfStreamException($"NetworkReader: size {size - 1} is past the end ({reader.Remaining} left)");
            return (int)size - 1;
        }

        public static string ReadString(this NetworkReader reader)
        {
            int count = ReadSize(reader);
            if (count < 0) return null;
            ArraySegment<byte> bytes = reader.ReadBytesSegment(count);
            return encoding.GetString(bytes.Array, bytes.Offset, bytes.Count);
        }

        public static byte[] ReadBytesAndSize(this NetworkReader reader)
        {
            int count = ReadSize(reader);
            return count < 0 ? null : reader.ReadBytes(new byte[count], count);
        }

        public static ArraySegment<byte> ReadArraySegmentAndSize(this NetworkReader reader)
        {
            int count = ReadSize(reader);
            return count < 0 ? default : reader.ReadBytesSegment(count);
        }

        public static List<T> ReadList<T>(this NetworkReader reader)
        {
            int count = ReadSize(reader);
            if (count < 0) return null;
            List<T> list = new List<T>(count);
            for (int i = 0; i < count; i++) list.Add(reader.Read<T>());
            return list;
        }

        public static T[] ReadArray<T>(this NetworkReader reader)
        {
            int count = ReadSize(reader);
            if (count < 0) return null;
            T[] array = new T[count];
            for (int i = 0; i < count; i++) array[i] = reader.Read<T>();
            return array;
        }

        static T? ReadNullable<T>(NetworkReader reader, Func<NetworkReader, T> read) where T : struct =>
            reader.ReadBool() ? read(reader) : null;

        public static byte? ReadByteNullable(this NetworkReader reader) => ReadNullable(reader, ReadByte);
        public static sbyte? ReadSByteNullable(this NetworkReader reader) => ReadNullable(reader, ReadSByte);
        public static char? ReadCharNullable(this NetworkReader reader) => ReadNullable(reader, ReadChar);
        public static bool? ReadBoolNullable(this NetworkReader reader) => ReadNullable(reader, ReadBool);
        public static short? ReadShortNullable(this NetworkReader reader) => ReadNullable(reader, ReadShort);
        public static ushort? ReadUShortNullable(this NetworkReader reader) => ReadNullable(reader, ReadUShort);
        /// <summary>
        /// Unlike ReadInt, ReadUInt, ReadLong and ReadULong, which read fixed-width values, these
        /// four nullable readers read a varint after the presence flag, zigzag-decoded for the
        /// signed ones; Mirror's nullable readers read the flag byte and then the same fixed-size
        /// value as the plain reader.
        /// </summary>
        public static int? ReadIntNullable(this NetworkReader reader) => ReadNullable(reader, ReadVarInt);
        public static uint? ReadUIntNullable(this NetworkReader reader) => ReadNullable(reader, ReadVarUInt);
        public static long? ReadLongNullable(this NetworkReader reader) => ReadNullable(reader, ReadVarLong);
        public static ulong? ReadULongNullable(this NetworkReader reader) => ReadNullable(reader, ReadVarULong);
        public static float? ReadFloatNullable(this NetworkReader reader) => ReadNullable(reader, ReadFloat);
        public static double? ReadDoubleNullable(this NetworkReader reader) => ReadNullable(reader, ReadDouble);
        public static decimal? ReadDecimalNullable(this NetworkReader reader) => ReadNullable(reader, ReadDecimal);

        public static Guid ReadGuid(this NetworkReader reader) => new Guid(reader.ReadBytes(new byte[16], 16));
        public static Guid? ReadGuidNullable(this NetworkReader reader) => ReadNullable(reader, ReadGuid);
        /// <summary>
        /// Reads the 64-bit DateTime.ToBinary form, which keeps the full ticks and the Kind; Mirror
        /// sends a DateTime as an OLE Automation date in a double and rebuilds it with
        /// DateTime.FromOADate.
        /// </summary>
        public static DateTime ReadDateTime(this NetworkReader reader) => DateTime.FromBinary(reader.ReadLong());
        public static DateTime? ReadDateTimeNullable(this NetworkReader reader) => ReadNullable(reader, ReadDateTime);

        public static Uri ReadUri(this NetworkReader reader)
        {
            string uri = reader.ReadString();
            return string.IsNullOrEmpty(uri) ? null : new Uri(uri);
        }

        public static Vector2 ReadVector2(this NetworkReader reader) => new Vector2(reader.ReadFloat(), reader.ReadFloat());
        public static Vector3 ReadVector3(this NetworkReader reader) => new Vector3(reader.ReadFloat(), reader.ReadFloat(), reader.ReadFloat());
        public static Vector4 ReadVector4(this NetworkReader reader) => new Vector4(reader.ReadFloat(), reader.ReadFloat(), reader.ReadFloat(), reader.ReadFloat());
        public static Vector2Int ReadVector2Int(this NetworkReader reader) => new Vector2Int(reader.ReadVarInt(), reader.ReadVarInt());
        public static Vector3Int ReadVector3Int(this NetworkReader reader) => new Vector3Int(reader.ReadVarInt(), reader.ReadVarInt(), reader.ReadVarInt());
        public static Color ReadColor(this NetworkReader reader) => new Color(reader.ReadFloat(), reader.ReadFloat(), reader.ReadFloat(), reader.ReadFloat());
        public static Color32 ReadColor32(this NetworkReader reader) => new Color32(reader.ReadByte(), reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
        public static Quaternion ReadQuaternion(this NetworkReader reader) => new Quaternion(reader.ReadFloat(), reader.ReadFloat(), reader.ReadFloat(), reader.ReadFloat());
        public static Rect ReadRect(this NetworkReader reader) => new Rect(reader.ReadFloat(), reader.ReadFloat(), reader.ReadFloat(), reader.ReadFloat());
        public static Plane ReadPlane(this NetworkReader reader) => new Plane { normal = reader.ReadVector3(), distance = reader.ReadFloat() };
        public static Ray ReadRay(this NetworkReader reader) => new Ray(reader.ReadVector3(), reader.ReadVector3());
        public static LayerMask ReadLayerMask(this NetworkReader reader) => reader.ReadVarInt();

        public static Matrix4x4 ReadMatrix4x4(this NetworkReader reader) => new Matrix4x4
        {
            m00 = reader.ReadFloat(), m10 = reader.ReadFloat(), m20 = reader.ReadFloat(), m30 = reader.ReadFloat(),
            m01 = reader.ReadFloat(), m11 = reader.ReadFloat(), m21 = reader.ReadFloat(), m31 = reader.ReadFloat(),
            m02 = reader.ReadFloat(), m12 = reader.ReadFloat(), m22 = reader.ReadFloat(), m32 = reader.ReadFloat(),
            m03 = reader.ReadFloat(), m13 = reader.ReadFloat(), m23 = reader.ReadFloat(), m33 = reader.ReadFloat()
        };

        public static Vector2? ReadVector2Nullable(this NetworkReader reader) => ReadNullable(reader, ReadVector2);
        public static Vector3? ReadVector3Nullable(this NetworkReader reader) => ReadNullable(reader, ReadVector3);
        public static Vector4? ReadVector4Nullable(this NetworkReader reader) => ReadNullable(reader, ReadVector4);
        public static Vector2Int? ReadVector2IntNullable(this NetworkReader reader) => ReadNullable(reader, ReadVector2Int);
        public static Vector3Int? ReadVector3IntNullable(this NetworkReader reader) => ReadNullable(reader, ReadVector3Int);
        public static Color? ReadColorNullable(this NetworkReader reader) => ReadNullable(reader, ReadColor);
        public static Color32? ReadColor32Nullable(this NetworkReader reader) => ReadNullable(reader, ReadColor32);
        public static Quaternion? ReadQuaternionNullable(this NetworkReader reader) => ReadNullable(reader, ReadQuaternion);
        public static Rect? ReadRectNullable(this NetworkReader reader) => ReadNullable(reader, ReadRect);
        public static Plane? ReadPlaneNullable(this NetworkReader reader) => ReadNullable(reader, ReadPlane);
        public static Ray? ReadRayNullable(this NetworkReader reader) => ReadNullable(reader, ReadRay);
        public static LayerMask? ReadLayerMaskNullable(this NetworkReader reader) => ReadNullable(reader, ReadLayerMask);
        public static Matrix4x4? ReadMatrix4x4Nullable(this NetworkReader reader) => ReadNullable(reader, ReadMatrix4x4);

        public static Texture2D ReadTexture2D(this NetworkReader reader)
        {
            int width = reader.ReadVarInt();
            if (width < 0) return null;
            int height = reader.ReadVarInt();
            if ((long)width * height * 4 > reader.Remaining) throw new EndOfStreamException($"NetworkReader: {width}x{height} texture is past the end");
            Color32[] pixels = new Color32[width * height];
            for (int i = 0; i < pixels.Length; i++) pixels[i] = reader.ReadColor32();
            Texture2D texture = new Texture2D(width, height);
            texture.SetPixels32(pixels);
            return texture;
        }

        public static Sprite ReadSprite(this NetworkReader reader)
        {
            Texture2D texture = reader.ReadTexture2D();
            return texture == null ? null : Sprite.Create(texture, reader.ReadRect(), reader.ReadVector2());
        }

        /// <summary>Looks the netId up among the spawned objects of whichever side is running.</summary>
        public static NetworkIdentity ReadNetworkIdentity(this NetworkReader reader)
        {
            uint netId = reader.ReadVarUInt();
            return netId == 0 ? null : NetworkIdentity.Find(netId);
        }

        public static NetworkBehaviour ReadNetworkBehaviour(this NetworkReader reader)
        {
            NetworkIdentity identity = reader.ReadNetworkIdentity();
            if (identity == null) return null;
            byte index = reader.ReadByte();
            return index < identity.NetworkBehaviours.Length ? identity.NetworkBehaviours[index] : null;
        }

        public static NetworkBehaviourSyncVar ReadNetworkBehaviourSyncVar(this NetworkReader reader)
        {
            uint netId = reader.ReadVarUInt();
            return new NetworkBehaviourSyncVar(netId, netId == 0 ? (byte)0 : reader.ReadByte());
        }

        public static Transform ReadTransform(this NetworkReader reader) => reader.ReadNetworkIdentity()?.transform;
        public static GameObject ReadGameObject(this NetworkReader reader) => reader.ReadNetworkIdentity()?.gameObject;
    }
}
