/*
 * Reads fixed-size integers and floating-point numbers from a byte array at an offset in either
 * byte order, and converts protobuf messages or base64 text to raw bytes or text. The 16- and
 * 32-bit readers build values from shifts, so their result does not depend on the host's byte
 * order. The 64-bit and floating-point readers branch on BitConverter.IsLittleEndian. Readers
 * default to offset 0 and little-endian input. A buffer that is too short throws
 * IndexOutOfRangeException in the integer readers, gives 0 in ReadFloat, and is left to
 * BitConverter in ReadDouble.
 */
using System;
using System.Text;
using Google.Protobuf;
using GHGameKit;

namespace GHGame
{
    public static class Extension_Buffer
    {
        /// <summary>
        /// Reads the unsigned value and reinterprets it as signed: bytes FF FF give 65535, then -1
        /// as a short, then -1 widened to int.
        /// </summary>
        public static int ReadInt16(this byte[] bytes, int offset = 0, ByteOrder endian = ByteOrder.LittleEndian)
        {
            if (bytes.Length < (offset + 2))
                throw new System.IndexOutOfRangeException("缓存大小不足:ReadInt16:(" + bytes.Length + ")");

            return (short)ReadUInt16(bytes, offset, endian);
        }
        public static ushort ReadUInt16(this byte[] bytes, int offset = 0, ByteOrder endian = ByteOrder.LittleEndian)
        {
            if (bytes.Length < (offset + 2))
                throw new System.IndexOutOfRangeException("缓存大小不足:ReadUInt16:(" + bytes.Length + ")");

            ushort value = 0;
            // Big-endian puts the first byte in the high half: bytes 12 34 give 0x1234 big-endian
            // and 0x3412 little-endian.
            if (endian == ByteOrder.BigEndian)
                value = (ushort)((ushort)(bytes[offset] << 8) | (ushort)(bytes[offset + 1]));
            else
                value = (ushort)((ushort)(bytes[offset + 1] << 8) | (ushort)(bytes[offset]));
            return value;
        }

        public static int ReadInt32(this byte[] bytes, int offset = 0, ByteOrder endian = ByteOrder.LittleEndian)
        {
            if (bytes.Length < (offset + 4))
                throw new System.IndexOutOfRangeException("缓存大小不足:ReadInt32:(" + bytes.Length + ")");

            int value = 0;
            // Bytes are shifted into place, OR-ed as uint and then reinterpreted as int: 01 00 00
            // 00 little-endian gives 1, and FF FF FF FF gives -1.
            if (endian == ByteOrder.BigEndian)
                value = (int)((uint)(bytes[offset] << 24) | (uint)(bytes[offset + 1] << 16) | (uint)(bytes[offset + 2] << 8) | (uint)(bytes[offset + 3]));
            else
                value = (int)((uint)(bytes[offset + 3] << 24) | (uint)(bytes[offset + 2] << 16) | (uint)(bytes[offset + 1] << 8) | (uint)(bytes[offset]));
            return value;
        }
        public static uint ReadUInt32(this byte[] bytes, int offset = 0, ByteOrder endian = ByteOrder.LittleEndian)
        {
            if (bytes.Length < (offset + 4))
                throw new System.IndexOutOfRangeException("缓存大小不足:ReadUInt32:(" + bytes.Length + ")");

            uint value = 0;
            // Same assembly as ReadInt32 but without the signed reinterpretation, so FF FF FF FF
            // gives 4294967295.
            if (endian == ByteOrder.BigEndian)
                value = (uint)((uint)(bytes[offset] << 24) | (uint)(bytes[offset + 1] << 16) | (uint)(bytes[offset + 2] << 8) | (uint)(bytes[offset + 3]));
            else
                value = (uint)((uint)(bytes[offset + 3] << 24) | (uint)(bytes[offset + 2] << 16) | (uint)(bytes[offset + 1] << 8) | (uint)(bytes[offset]));
            return value;
        }

        public static long ReadInt64(this byte[] bytes, int offset = 0, ByteOrder endian = ByteOrder.LittleEndian)
        {
            if (bytes.Length < (offset + 8))
                throw new System.IndexOutOfRangeException("缓存大小不足:ReadInt32:(" + bytes.Length + ")");
            // On a little-endian host both orders are assembled by hand from eight shifted bytes;
            // otherwise BitConverter.ToInt64 reads the bytes in the host's own order.
            if (BitConverter.IsLittleEndian)
            {
                long value = 0;
                if (endian == ByteOrder.BigEndian)
                    value = (long)(((ulong)bytes[offset + 0] << 56) | ((ulong)bytes[offset + 1] << 48) | ((ulong)bytes[offset + 2] << 40) | ((ulong)bytes[offset + 3] << 32) |
                                   ((ulong)bytes[offset + 4] << 24) | ((ulong)bytes[offset + 5] << 16) | ((ulong)bytes[offset + 6] << 8) | (ulong)(bytes[offset + 7]));
                else
                    value = (long)(((ulong)bytes[offset + 7] << 56) | ((ulong)bytes[offset + 6] << 48) | ((ulong)bytes[offset + 5] << 40) | ((ulong)bytes[offset + 4] << 32) |
                                   ((ulong)bytes[offset + 3] << 24) | ((ulong)bytes[offset + 2] << 16) | ((ulong)bytes[offset + 1] << 8) | (ulong)(bytes[offset]));
                return value;
            }
            else
            {
                return BitConverter.ToInt64(bytes, offset);
            }
        }
        public static ulong ReadUInt64(this byte[] bytes, int offset = 0, ByteOrder endian = ByteOrder.LittleEndian)
        {
            if (bytes.Length < (offset + 8))
                throw new System.IndexOutOfRangeException("缓存大小不足:ReadInt32:(" + bytes.Length + ")");
            // Mirrors ReadInt64 and returns the same bits as unsigned.
            if (BitConverter.IsLittleEndian)
            {
                ulong value = 0;
                if (endian == ByteOrder.BigEndian)
                    value = (ulong)(((ulong)bytes[offset + 0] << 56) | ((ulong)bytes[offset + 1] << 48) | ((ulong)bytes[offset + 2] << 40) | ((ulong)bytes[offset + 3] << 32) |
                                    ((ulong)bytes[offset + 4] << 24) | ((ulong)bytes[offset + 5] << 16) | ((ulong)bytes[offset + 6] << 8) | (ulong)(bytes[offset + 7]));
                else
                    value = (ulong)(((ulong)bytes[offset + 7] << 56) | ((ulong)bytes[offset + 6] << 48) | ((ulong)bytes[offset + 5] << 40) | ((ulong)bytes[offset + 4] << 32) |
                                    ((ulong)bytes[offset + 3] << 24) | ((ulong)bytes[offset + 2] << 16) | ((ulong)bytes[offset + 1] << 8) | (ulong)(bytes[offset]));
                return value;
            }

            else
            {
                return BitConverter.ToUInt64(bytes, offset);
            }


        }

        public static float ReadFloat(this byte[] bytes, int offset = 0, ByteOrder endian = ByteOrder.LittleEndian)
        {
            // Unlike the integer readers, a short buffer yields 0 instead of an exception, so this
            // 0 cannot be told apart from a stored 0.0.
            if (bytes.Length < offset + 4)
            {
                return 0;
            }
            // On a little-endian host the bytes are reversed for big-endian order before
            // BitConverter reads them.
            if (BitConverter.IsLittleEndian)
            {
                if (endian == ByteOrder.BigEndian)
                {
                    // For example, big-endian 3F 80 00 00 is copied, reversed to 00 00 80 3F and
                    // read as 1.0; the copy leaves the caller's array untouched.
                    var barr = new byte[4];
                    Buffer.BlockCopy(bytes, offset, barr, 0, 4);
                    Array.Reverse(barr);
                    return BitConverter.ToSingle(barr, 0);
                }
                return BitConverter.ToSingle(bytes, offset);
            }
            else
            {
                // On a big-endian host the roles swap: big-endian input is read from a copy as is,
                // and little-endian input is reversed.
                if (endian == ByteOrder.BigEndian)
                {
                    var barr = new byte[4];
                    Buffer.BlockCopy(bytes, offset, barr, 0, 4);
                    return BitConverter.ToSingle(barr, 0);
                }
                else
                {
                    var barr = new byte[4];
                    Buffer.BlockCopy(bytes, offset, barr, 0, 4);
                    Array.Reverse(barr);
                    return BitConverter.ToSingle(barr, 0);
                }
            }
        }

        public static double ReadDouble(this byte[] bytes, int offset = 0, ByteOrder endian = ByteOrder.LittleEndian)
        {
            // Follows ReadFloat with eight bytes but has no length check of its own, so a short
            // buffer surfaces as an exception from Buffer.BlockCopy or BitConverter.
            if (BitConverter.IsLittleEndian)
            {
                if (endian == ByteOrder.BigEndian)
                {
                    var barr = new byte[8];
                    Buffer.BlockCopy(bytes, offset, barr, 0, 8);
                    Array.Reverse(barr);
                    return BitConverter.ToDouble(barr, 0);
                }
                return BitConverter.ToDouble(bytes, offset);
            }
            else
            {
                if (endian == ByteOrder.BigEndian)
                {
                    var barr = new byte[8];
                    Buffer.BlockCopy(bytes, offset, barr, 0, 8);
                    return BitConverter.ToDouble(barr, 0);
                }
                else
                {
                    var barr = new byte[8];
                    Buffer.BlockCopy(bytes, offset, barr, 0, 8);
                    Array.Reverse(barr);
                    return BitConverter.ToDouble(barr, 0);
                }
            }
        }


        /// <summary>
        /// A null message yields null. Otherwise the message is serialized into a MemoryStream, and
        /// its bytes are copied out before the using block disposes the stream.
        /// </summary>
        public static byte[] AsBinary<T>(this T message) where T : IMessage<T>
        {
            if (message == null)
                return null;

            using (var stream = new System.IO.MemoryStream())
            {
                message.WriteTo(stream);
                stream.Flush();
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Decodes base64 and reads the bytes as UTF-16 little-endian (Encoding.Unicode): QQBCAA==
        /// gives bytes 41 00 42 00 and so AB.
        /// </summary>
        public static string ByteArrayToString(string parseString)
        {
            if (string.IsNullOrEmpty(parseString))
                return string.Empty;

            try
            {
                var bytes = Convert.FromBase64String(parseString);
                if (bytes == null)
                    return string.Empty;

                return Encoding.Unicode.GetString(bytes);
            }
            catch (Exception e)
            {
                // Malformed base64 ends up here. The exception and the input are both logged, and
                // an empty string is returned, the same result as for null or empty input.
                GHLog.Log(e.ToString());
                GHLog.Log("服务器发过来编码错误的数据：" + parseString);
                return string.Empty;
            }
        }
    }
}
