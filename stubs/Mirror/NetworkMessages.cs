// Stand-in for Mirror's NetworkMessages: packs a message as its id followed by its Writer<T> bytes, and
// unpacks the id.
using System;

namespace Mirror
{
    public static partial class NetworkMessages
    {
        /// <summary>FNV-1a over the name, folded to 16 bits; the same on every run and both sides.</summary>
        public static ushort GetId(string name)
        {
            uint hash = 2166136261;
            foreach (char c in name)
            {
                hash ^= c;
                hash *= 16777619;
            }
            return (ushort)(hash ^ (hash >> 16));
        }

        public static void Pack<T>(T message, NetworkWriter writer) where T : struct, NetworkMessage
        {
            writer.WriteUShort(NetworkMessageId<T>.Id);
            writer.Write(message);
        }

        public static byte[] Pack<T>(T message) where T : struct, NetworkMessage
        {
            NetworkWriter writer = new NetworkWriter();
            Pack(message, writer);
            return writer.ToArray();
        }

        public static ushort UnpackId(NetworkReader reader) => reader.ReadUShort();
    }
}
