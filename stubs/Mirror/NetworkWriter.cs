// Stand-in for Mirror's NetworkWriter: a growing byte buffer that messages and state are written into.
using System;

namespace Mirror
{
    public partial class NetworkWriter
    {
        byte[] buffer = new byte[256];

        /// <summary>Write position; everything before it is the written data.</summary>
        public int Position;

        public void Reset() => Position = 0;

        void Ensure(int more)
        {
            if (Position + more <= buffer.Length) return;
            Array.Resize(ref buffer, Math.Max(buffer.Length * 2, Position + more));
        }

        public void WriteByte(byte value)
        {
            Ensure(1);
            buffer[Position++] = value;
        }

        public void WriteBytes(byte[] array, int offset, int count)
        {
            Ensure(count);
            Buffer.BlockCopy(array, offset, buffer, Position, count);
            Position += count;
        }

        /// <summary>Little-endian fixed-size integer of <paramref name="size"/> bytes.</summary>
        public void WriteFixed(ulong value, int size)
        {
            Ensure(size);
            for (int i = 0; i < size; i++) buffer[Position++] = (byte)(value >> (8 * i));
        }

        /// <summary>Writes through the registered Writer&lt;T&gt;.</summary>
        public void Write<T>(T value)
        {
            Action<NetworkWriter, T> write = Writer<T>.write;
            if (write == null) throw new InvalidOperationException($"No Writer<{typeof(T)}> registered; has GeneratedNetworkCode.InitReadWriters run?");
            write(this, value);
        }

        public byte[] ToArray()
        {
            byte[] data = new byte[Position];
            Buffer.BlockCopy(buffer, 0, data, 0, Position);
            return data;
        }

        public ArraySegment<byte> ToArraySegment() => new ArraySegment<byte>(buffer, 0, Position);
    }
}
