/*
 * VarData reads records from the window [pos, end) of a byte array and writes through the
 * inherited VarStream buffer; the two sides share no state. Objects and arrays are stored as
 * length-prefixed blocks. Reading a block makes a sub-reader over the same array, with no copy,
 * and moves the outer position past it. Unmarshal hands each field's key and tag to a callback,
 * which must consume that field's value (ReadByTag for a field it skips); otherwise the next tag
 * is read from inside the value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace dllstream
{
    /// <summary>
    /// Tagged binary stream used by the link protocol (proto) and the config tables (conf):
    /// each field is a varint tag (key &lt;&lt; 3 | TAG) followed by its value; key 0 ends a record.
    /// Writes go to the VarStream buffer, reads come from buf[pos..end).
    /// </summary>
    public class VarData : mystream.VarStream
    {
        /// <summary>
        /// The tag occupies the low three bits, so at most eight kinds fit; four are used.
        /// </summary>
        public enum TAG
        {
            INT = 0,
            BYTES = 1,
            OBJECT = 2,
            ARRAY = 3,
        }

        byte[] buf;
        /// <summary>
        /// The next byte to read; end is exclusive.
        /// </summary>
        int pos;
        int end;

        public VarData() : this(new byte[0]) { }

        public VarData(byte[] b) : this(b, 0, b.Length) { }

        /// <summary>
        /// Private, so only sub-readers get a window into a shared array.
        /// </summary>
        VarData(byte[] b, int start, int end)
        {
            buf = b;
            pos = start;
            this.end = end;
        }

        public static VarData Create()
        {
            return new VarData();
        }

        public static VarData Create(byte[] b)
        {
            return new VarData(b);
        }

        public void SetPos(int p)
        {
            pos = p;
        }

        public int GetPos()
        {
            return pos;
        }

        public int Avaliable()
        {
            return end - pos;
        }

        //---------------- read

        ulong ReadVarUInt()
        {
            // Reads 7-bit groups, lowest first, while the high bit is set; bytes 0xAC 0x02 give 44
            // + 2<<7 = 300. Reaching end mid-number throws.
            ulong v = 0;
            int shift = 0;
            while (true)
            {
                if (pos >= end) throw new Exception("VarData read past end");
                byte b = buf[pos++];
                v |= (ulong)(b & 0x7f) << shift;
                if (b < 0x80) return v;
                shift += 7;
            }
        }

        long ReadVarInt()
        {
            ulong v = ReadVarUInt();
            // Zigzag decoding maps 0, 1, 2, 3 to 0, -1, 1, -2; for v = 3, 1 ^ -1 gives -2.
            return (long)(v >> 1) ^ -(long)(v & 1);
        }

        byte[] ReadBytes()
        {
            int len = (int)ReadVarUInt();
            var b = new byte[len];
            Array.Copy(buf, pos, b, 0, len);
            pos += len;
            return b;
        }

        VarData ReadSub()
        {
            int len = (int)ReadVarUInt();
            // Shares buf with no copy; the sub-reader sees only the block, and the outer position
            // skips it.
            var sub = new VarData(buf, pos, pos + len);
            pos += len;
            return sub;
        }

        public void ReadTag(out uint key, out TAG tag)
        {
            ulong v = ReadVarUInt();
            // A tag value of 26 gives key 3 and tag 2 (OBJECT).
            key = (uint)(v >> 3);
            tag = (TAG)(v & 7);
        }

        public void Unmarshal(Action<uint, int> item)
        {
            while (Avaliable() > 0)
            {
                ReadTag(out uint key, out TAG tag);
                // A zero tag byte (key 0) ends the record before the window does.
                if (key == 0) return;
                item(key, (int)tag);
            }
        }

        /// <summary>
        /// Skips a value of the given type.
        /// </summary>
        public void ReadByTag(TAG tag)
        {
            // An INT is a single varint; every other tag is a length followed by that many bytes,
            // so skipping adds the length to pos.
            if (tag == TAG.INT)
            {
                ReadVarUInt();
            }
            else
            {
                pos += (int)ReadVarUInt();
            }
        }

        /// <summary>
        /// The tag is not checked; the value is read as a zigzag varint.
        /// </summary>
        public int ReadInt32(TAG tag)
        {
            return (int)ReadVarInt();
        }

        public long ReadInt64(TAG tag)
        {
            return ReadVarInt();
        }

        public uint ReadUInt32(TAG tag)
        {
            // Unsigned, with no zigzag, matching WriteUInt32 and WriteBool.
            return (uint)ReadVarUInt();
        }

        public bool ReadBool(TAG tag)
        {
            return ReadVarUInt() != 0;
        }

        public string ReadString(TAG tag)
        {
            return Encoding.UTF8.GetString(ReadBytes());
        }

        public byte[] ReadArray(TAG tag, byte[] old)
        {
            return ReadBytes();
        }

        public IVarData ReadObject(TAG tag, IVarData obj)
        {
            // The object reads from its own sub-reader, so it cannot run past its block.
            obj.Unmarshal(ReadSub());
            return obj;
        }

        public List<T> ReadArray<T>(TAG tag, List<T> list, Func<uint, IVarData> factory, uint protoId) where T : IVarData
        {
            var sub = ReadSub();
            list = list ?? new List<T>();
            list.Clear();
            // The block holds a varint count, then one length-prefixed block per element; the
            // factory builds each element from protoId.
            int count = (int)sub.ReadVarUInt();
            for (int i = 0; i < count; i++)
            {
                var item = (T)factory(protoId);
                item.Unmarshal(sub.ReadSub());
                list.Add(item);
            }
            return list;
        }

        //---------------- write

        public void WriteInt32(int key, int v)
        {
            WriteTag(key, (int)TAG.INT);
            // Zigzag keeps small negative numbers short: -1 encodes as 1, a single byte.
            WriteVarInt(v);
        }

        public void WriteInt64(int key, long v)
        {
            WriteTag(key, (int)TAG.INT);
            WriteVarInt(v);
        }

        public void WriteUInt32(int key, uint v)
        {
            WriteTag(key, (int)TAG.INT);
            WriteVarUInt(v);
        }

        public void WriteBool(int key, bool v)
        {
            WriteTag(key, (int)TAG.INT);
            WriteVarUInt(v ? 1u : 0u);
        }

        public void WriteString(int key, string v)
        {
            WriteTag(key, (int)TAG.BYTES);
            // A null string is written as an empty one.
            WriteBytes(Encoding.UTF8.GetBytes(v ?? ""));
        }

        public void WriteArray(int key, byte[] v)
        {
            WriteTag(key, (int)TAG.BYTES);
            WriteBytes(v ?? new byte[0]);
        }

        public void WriteObject(int key, uint protoId, IVarData obj)
        {
            // A null object or list writes nothing, not even its tag.
            if (obj == null) return;
            WriteTag(key, (int)TAG.OBJECT);
            // The object marshals into a fresh stream, and its bytes become one length-prefixed
            // block, which is the layout ReadSub expects.
            WriteBytes(obj.Marshal(Create()).GetBuf());
        }

        public void WriteArray<T>(int key, uint protoId, List<T> list) where T : IVarData
        {
            if (list == null) return;
            var sub = Create();
            sub.WriteVarUInt((ulong)list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                // Two elements of 3 and 5 bytes give the block 02, 03 plus 3 bytes, 05 plus 5
                // bytes: 11 bytes in all.
                sub.WriteBytes(list[i].Marshal(Create()).GetBuf());
            }
            WriteTag(key, (int)TAG.ARRAY);
            WriteBytes(sub.GetBuf());
        }

        public static string StringFromList(IEnumerable list)
        {
            var sb = new StringBuilder("[");
            if (list != null)
            {
                foreach (var o in list)
                {
                    // Leaves a trailing comma, as in "[1,2,]"; a null or empty list gives "[]".
                    sb.Append(o).Append(',');
                }
            }
            return sb.Append(']').ToString();
        }
    }
}
