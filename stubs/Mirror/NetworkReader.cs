// Stand-in for Mirror's NetworkReader: reads back what a NetworkWriter wrote; reading past the end throws.
using System;
using System.IO;

namespace Mirror
{
    public partial class NetworkReader
    {
        ArraySegment<byte> buffer;

        /// <summary>Read position inside the segment.</summary>
        public int Position;

        public NetworkReader(byte[] bytes) : this(new ArraySegment<byte>(bytes)) { }

        public NetworkReader(ArraySegment<byte> segment) => buffer = segment;

        public int Remaining => buffer.Count - Position;

        public void SetBuffer(ArraySegment<byte> segment)
        {
            buffer = segment;
            Position = 0;
        }

        void Need(int count)
        {
            if (count < 0 || Remaining < count)
                throw new EndOfStreamException($"NetworkReader: {count} bytes wanted, {Remaining} left");
        }

        public byte ReadByte()
        {
            Need(1);
            return buffer.Array[buffer.Offset + Position++];
        }

        public ArraySegment<byte> ReadBytesSegment(int count)
        {
            Need(count);
            ArraySegment<byte> result = new ArraySegment<byte>(buffer.Array, buffer.Offset + Position, count);
            Position += count;
            return result;
        }

        public byte[] ReadBytes(byte[] bytes, int count)
        {
            ArraySegment<byte> segment = ReadBytesSegment(count);
            Buffer.BlockCopy(segment.Array, segment.Offset, bytes, 0, count);
            return bytes;
        }

        /// <summary>Little-endian fixed-size integer of <paramref name="size"/> bytes.</summary>
        public ulong ReadFixed(int size)
        {
            Need(size);
            ulong value = 0;
            for (int i = 0; i < size; i++) value |= (ulong)buffer.Array[buffer.Offset + Position++] << (8 * i);
            return value;
        }

        /// <summary>Reads through the registered Reader&lt;T&gt;.</summary>
        public T Read<T>()
        {
            Func<NetworkReader, T> read = Reader<T>.read;
            // A missing Reader<T> throws here, where Mirror logs an error and returns default(T).
            if (read == null) throw new InvalidOperationException($"No Reader<{typeof(T)}> registered; has GeneratedNetworkCode.InitReadWriters run?");
            return read(this);
        }
    }
}
