// Stand-in for Mirror's NetworkWriterExtensions: the writers GeneratedNetworkCode registers. Fixed-size values are
// little-endian; Var* values are base-128 varints (signed ones zigzag-encoded); sized data carries count+1 (0 = null).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Mirror
{
    public static partial class NetworkWriterExtensions
    {
        /// <summary>
        /// No length limit is checked in WriteString here, unlike Mirror, which throws when the
        /// UTF-8 bytes of a string exceed its maximum string length.
        /// </summary>
        static readonly UTF8Encoding encoding = new UTF8Encoding(false, true);

        public static void WriteByte(this NetworkWriter writer, byte value) => writer.WriteByte(value);
        public static void WriteSByte(this NetworkWriter writer, sbyte value) => writer.WriteByte((byte)value);
        public static void WriteChar(this NetworkWriter writer, char value) => writer.WriteFixed(value, 2);
        public static void WriteBool(this NetworkWriter writer, bool value) => writer.WriteByte((byte)(value ? 1 : 0));
        public static void WriteShort(this NetworkWriter writer, short value) => writer.WriteFixed((ushort)value, 2);
        public static void WriteUShort(this NetworkWriter writer, ushort value) => writer.WriteFixed(value, 2);
        public static void WriteInt(this NetworkWriter writer, int value) => writer.WriteFixed((uint)value, 4);
        public static void WriteUInt(this NetworkWriter writer, uint value) => writer.WriteFixed(value, 4);
        public static void WriteLong(this NetworkWriter writer, long value) => writer.WriteFixed((ulong)value, 8);
        public static void WriteULong(this NetworkWriter writer, ulong value) => writer.WriteFixed(value, 8);
        public static void WriteFloat(this NetworkWriter writer, float value) => writer.WriteFixed((uint)BitConverter.SingleToInt32Bits(value), 4);
        public static void WriteDouble(this NetworkWriter writer, double value) => writer.WriteFixed((ulong)BitConverter.DoubleToInt64Bits(value), 8);
        public static void WriteHalf(this NetworkWriter writer, Half value) => writer.WriteFixed(BitConverter.HalfToUInt16Bits(value), 2);

        public static void WriteDecimal(this NetworkWriter writer, decimal value)
        {
            foreach (int part in decimal.GetBits(value)) writer.WriteInt(part);
        }

        public static void WriteVarULong(this NetworkWriter writer, ulong value)
        {
            while (value >= 0x80)
            {
                writer.WriteByte((byte)(value | 0x80));
                value >>= 7;
            }
            writer.WriteByte((byte)value);
        }

        public static void WriteVarUInt(this NetworkWriter writer, uint value) => writer.WriteVarULong(value);
        public static void WriteVarLong(this NetworkWriter writer, long value) => writer.WriteVarULong((ulong)((value << 1) ^ (value >> 63)));
        public static void WriteVarInt(this NetworkWriter writer, int value) => writer.WriteVarLong(value);

        public static void WriteString(this NetworkWriter writer, string value)
        {
            if (value == null)
            {
                writer.WriteVarUInt(0);
                return;
            }
            byte[] bytes = encoding.GetBytes(value);
            writer.WriteVarUInt((uint)bytes.Length + 1);
            writer.WriteBytes(bytes, 0, bytes.Length);
        }

        public static void WriteBytesAndSize(this NetworkWriter writer, byte[] value)
        {
            if (value == null)
            {
                writer.WriteVarUInt(0);
                return;
            }
            writer.WriteBytesAndSize(value, 0, value.Length);
        }

        public static void WriteBytesAndSize(this NetworkWriter writer, byte[] value, int offset, int count)
        {
            writer.WriteVarUInt((uint)count + 1);
            writer.WriteBytes(value, offset, count);
        }

        public static void WriteArraySegmentAndSize(this NetworkWriter writer, ArraySegment<byte> value) =>
            writer.WriteBytesAndSize(value.Array ?? Array.Empty<byte>(), value.Offset, value.Count);

        public static void WriteList<T>(this NetworkWriter writer, List<T> list)
        {
            if (list == null)
            {
                writer.WriteVarUInt(0);
                return;
            }
            writer.WriteVarUInt((uint)list.Count + 1);
            foreach (T item in list) writer.Write(item);
        }

        public static void WriteArray<T>(this NetworkWriter writer, T[] array)
        {
            if (array == null)
            {
                writer.WriteVarUInt(0);
                return;
            }
            writer.WriteVarUInt((uint)array.Length + 1);
            foreach (T item in array) writer.Write(item);
        }

        static void WriteNullable<T>(NetworkWriter writer, T? value, Action<NetworkWriter, T> write) where T : struct
        {
            writer.WriteBool(value.HasValue);
            if (value.HasValue) write(writer, value.Value);
        }

        public static void WriteByteNullable(this NetworkWriter writer, byte? value) => WriteNullable(writer, value, WriteByte);
        public static void WriteSByteNullable(this NetworkWriter writer, sbyte? value) => WriteNullable(writer, value, WriteSByte);
        public static void WriteCharNullable(this NetworkWriter writer, char? value) => WriteNullable(writer, value, WriteChar);
        public static void WriteBoolNullable(this NetworkWriter writer, bool? value) => WriteNullable(writer, value, WriteBool);
        public static void WriteShortNullable(this NetworkWriter writer, short? value) => WriteNullable(writer, value, WriteShort);
        public static void WriteUShortNullable(this NetworkWriter writer, ushort? value) => WriteNullable(writer, value, WriteUShort);
        /// <summary>
        /// From int? to ulong?, a non-null value is written as a varint after the bool in this
        /// stub. Mirror writes these nullables fixed-size, as WriteInt and its kin do.
        /// </summary>
        public static void WriteIntNullable(this NetworkWriter writer, int? value) => WriteNullable(writer, value, WriteVarInt);
        public static void WriteUIntNullable(this NetworkWriter writer, uint? value) => WriteNullable(writer, value, WriteVarUInt);
        public static void WriteLongNullable(this NetworkWriter writer, long? value) => WriteNullable(writer, value, WriteVarLong);
        public static void WriteULongNullable(this NetworkWriter writer, ulong? value) => WriteNullable(writer, value, WriteVarULong);
        public static void WriteFloatNullable(this NetworkWriter writer, float? value) => WriteNullable(writer, value, WriteFloat);
        public static void WriteDoubleNullable(this NetworkWriter writer, double? value) => WriteNullable(writer, value, WriteDouble);
        public static void WriteDecimalNullable(this NetworkWriter writer, decimal? value) => WriteNullable(writer, value, WriteDecimal);

        public static void WriteGuid(this NetworkWriter writer, Guid value)
        {
            byte[] bytes = value.ToByteArray();
            writer.WriteBytes(bytes, 0, bytes.Length);
        }

        public static void WriteGuidNullable(this NetworkWriter writer, Guid? value) => WriteNullable(writer, value, WriteGuid);

        public static void WriteDateTime(this NetworkWriter writer, DateTime value) => writer.WriteLong(value.ToBinary());
        public static void WriteDateTimeNullable(this NetworkWriter writer, DateTime? value) => WriteNullable(writer, value, WriteDateTime);
        public static void WriteUri(this NetworkWriter writer, Uri value) => writer.WriteString(value?.ToString());

        public static void WriteVector2(this NetworkWriter writer, Vector2 value)
        {
            writer.WriteFloat(value.x);
            writer.WriteFloat(value.y);
        }

        public static void WriteVector3(this NetworkWriter writer, Vector3 value)
        {
            writer.WriteFloat(value.x);
            writer.WriteFloat(value.y);
            writer.WriteFloat(value.z);
        }

        public static void WriteVector4(this NetworkWriter writer, Vector4 value)
        {
            writer.WriteFloat(value.x);
            writer.WriteFloat(value.y);
            writer.WriteFloat(value.z);
            writer.WriteFloat(value.w);
        }

        public static void WriteVector2Int(this NetworkWriter writer, Vector2Int value)
        {
            writer.WriteVarInt(value.x);
            writer.WriteVarInt(value.y);
        }

        public static void WriteVector3Int(this NetworkWriter writer, Vector3Int value)
        {
            writer.WriteVarInt(value.x);
            writer.WriteVarInt(value.y);
            writer.WriteVarInt(value.z);
        }

        public static void WriteColor(this NetworkWriter writer, Color value)
        {
            writer.WriteFloat(value.r);
            writer.WriteFloat(value.g);
            writer.WriteFloat(value.b);
            writer.WriteFloat(value.a);
        }

        public static void WriteColor32(this NetworkWriter writer, Color32 value)
        {
            writer.WriteByte(value.r);
            writer.WriteByte(value.g);
            writer.WriteByte(value.b);
            writer.WriteByte(value.a);
        }

        public static void WriteQuaternion(this NetworkWriter writer, Quaternion value)
        {
            writer.WriteFloat(value.x);
            writer.WriteFloat(value.y);
            writer.WriteFloat(value.z);
            writer.WriteFloat(value.w);
        }

        public static void WriteRect(this NetworkWriter writer, Rect value)
        {
            writer.WriteFloat(value.x);
            writer.WriteFloat(value.y);
            writer.WriteFloat(value.width);
            writer.WriteFloat(value.height);
        }

        public static void WritePlane(this NetworkWriter writer, Plane value)
        {
            writer.WriteVector3(value.normal);
            writer.WriteFloat(value.distance);
        }

        public static void WriteRay(this NetworkWriter writer, Ray value)
        {
            writer.WriteVector3(value.origin);
            writer.WriteVector3(value.direction);
        }

        public static void WriteLayerMask(this NetworkWriter writer, LayerMask value) => writer.WriteVarInt(value.value);

        public static void WriteMatrix4x4(this NetworkWriter writer, Matrix4x4 value)
        {
            foreach (float f in new[] { value.m00, value.m10, value.m20, value.m30, value.m01, value.m11, value.m21, value.m31,
                                        value.m02, value.m12, value.m22, value.m32, value.m03, value.m13, value.m23, value.m33 })
                writer.WriteFloat(f);
        }

        public static void WriteVector2Nullable(this NetworkWriter writer, Vector2? value) => WriteNullable(writer, value, WriteVector2);
        public static void WriteVector3Nullable(this NetworkWriter writer, Vector3? value) => WriteNullable(writer, value, WriteVector3);
        public static void WriteVector4Nullable(this NetworkWriter writer, Vector4? value) => WriteNullable(writer, value, WriteVector4);
        public static void WriteVector2IntNullable(this NetworkWriter writer, Vector2Int? value) => WriteNullable(writer, value, WriteVector2Int);
        public static void WriteVector3IntNullable(this NetworkWriter writer, Vector3Int? value) => WriteNullable(writer, value, WriteVector3Int);
        public static void WriteColorNullable(this NetworkWriter writer, Color? value) => WriteNullable(writer, value, WriteColor);
        public static void WriteColor32Nullable(this NetworkWriter writer, Color32? value) => WriteNullable(writer, value, WriteColor32);
        public static void WriteQuaternionNullable(this NetworkWriter writer, Quaternion? value) => WriteNullable(writer, value, WriteQuaternion);
        public static void WriteRectNullable(this NetworkWriter writer, Rect? value) => WriteNullable(writer, value, WriteRect);
        public static void WritePlaneNullable(this NetworkWriter writer, Plane? value) => WriteNullable(writer, value, WritePlane);
        public static void WriteRayNullable(this NetworkWriter writer, Ray? value) => WriteNullable(writer, value, WriteRay);
        public static void WriteLayerMaskNullable(this NetworkWriter writer, LayerMask? value) => WriteNullable(writer, value, WriteLayerMask);
        public static void WriteMatrix4x4Nullable(this NetworkWriter writer, Matrix4x4? value) => WriteNullable(writer, value, WriteMatrix4x4);

        /// <summary>Width and height (-1 for null), then the pixels as RGBA bytes.</summary>
        public static void WriteTexture2D(this NetworkWriter writer, Texture2D texture)
        {
            if (texture == null)
            {
                writer.WriteVarInt(-1);
                return;
            }
            writer.WriteVarInt(texture.width);
            writer.WriteVarInt(texture.height);
            foreach (Color32 pixel in texture.GetPixels32()) writer.WriteColor32(pixel);
        }

        public static void WriteSprite(this NetworkWriter writer, Sprite sprite)
        {
            writer.WriteTexture2D(sprite == null ? null : sprite.texture);
            if (sprite == null || sprite.texture == null) return;
            writer.WriteRect(sprite.rect);
            writer.WriteVector2(sprite.pivot);
        }

        /// <summary>An object reference travels as its netId (0 = none).</summary>
        public static void WriteNetworkIdentity(this NetworkWriter writer, NetworkIdentity value) => writer.WriteVarUInt(value == null ? 0 : value.netId);

        /// <summary>
        /// A behaviour whose netId is 0 is written as that 0 followed by its component index byte
        /// in this stub. Mirror instead logs a warning and writes only the 0.
        /// </summary>
        public static void WriteNetworkBehaviour(this NetworkWriter writer, NetworkBehaviour value)
        {
            if (value == null)
            {
                writer.WriteVarUInt(0);
                return;
            }
            writer.WriteVarUInt(value.netId);
            writer.WriteByte(value.ComponentIndex);
        }

        /// <summary>
        /// For a Transform, and in WriteGameObject, an object without a NetworkIdentity is written
        /// as 0 with no message in this stub. Mirror logs a warning before writing the 0.
        /// </summary>
        public static void WriteTransform(this NetworkWriter writer, Transform value) =>
            writer.WriteNetworkIdentity(value == null ? null : value.GetComponent<NetworkIdentity>());

        public static void WriteGameObject(this NetworkWriter writer, GameObject value) =>
            writer.WriteNetworkIdentity(value == null ? null : value.GetComponent<NetworkIdentity>());
    }
}
