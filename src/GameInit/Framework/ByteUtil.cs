/*
 * Reads big-endian values from a byte array at a cursor passed by ref. Each read moves the cursor
 * past its value, so reads chain through a record. The caller supplies indexes that stay within
 * the array.
 */
using System;
using System.Text;

namespace GameInit.Framework
{
    /// <summary>
    /// Reads the binary config tables: big-endian numbers, one byte per bool, strings as UTF-8 after a
    /// ushort byte length.
    /// </summary>
    public static class ByteUtil
    {
        public static int ReadSignedInt(byte[] bytes, ref int index)
        {
            // Bytes 00 00 01 02 give 258; a first byte of 0x80 or more shifts into the sign bit
            // and gives a negative int.
            int v = (bytes[index] << 24) | (bytes[index + 1] << 16) | (bytes[index + 2] << 8) | bytes[index + 3];
            index += 4;
            return v;
        }

        public static ushort ReadUnsignedShort(byte[] bytes, ref int index)
        {
            ushort v = (ushort)((bytes[index] << 8) | bytes[index + 1]);
            index += 2;
            return v;
        }

        public static float ReadFloat(byte[] bytes, ref int index)
        {
            // Reinterprets the four bytes' bits as an IEEE float rather than converting the
            // integer's value.
            return BitConverter.Int32BitsToSingle(ReadSignedInt(bytes, ref index));
        }

        public static bool ReadBoolean(byte[] bytes, ref int index)
        {
            return bytes[index++] != 0;
        }

        public static string ReadUTFByte(byte[] bytes, int length, ref int index)
        {
            string s = Encoding.UTF8.GetString(bytes, index, length);
            index += length;
            return s;
        }
    }
}
