using System;
using System.Collections.Generic;

namespace mystream
{
    /// <summary>
    /// The write side of the tagged stream: a growing byte buffer, varints and the field tag
    /// (key in the high bits, value type in the low three).
    /// </summary>
    public class VarStream
    {
        protected List<byte> wbuf = new List<byte>();

        public void WriteTag(int key, int tag)
        {
            WriteVarUInt(((ulong)(uint)key << 3) | (uint)(tag & 7));
        }

        public void WriteVarUInt(ulong v)
        {
            while (v >= 0x80)
            {
                wbuf.Add((byte)(v | 0x80));
                v >>= 7;
            }
            wbuf.Add((byte)v);
        }

        public void WriteVarInt(long v)
        {
            WriteVarUInt((ulong)((v << 1) ^ (v >> 63)));
        }

        public void WriteBytes(byte[] b)
        {
            WriteVarUInt((ulong)b.Length);
            wbuf.AddRange(b);
        }

        public byte[] GetBuf()
        {
            return wbuf.ToArray();
        }
    }
}
