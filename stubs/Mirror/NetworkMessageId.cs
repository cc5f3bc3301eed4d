// Stand-in for Mirror's NetworkMessageId<T>: the 2-byte id a message travels under (a stable hash of its type name).
namespace Mirror
{
    public static partial class NetworkMessageId<T> where T : struct, NetworkMessage
    {
        public static readonly ushort Id = NetworkMessages.GetId(typeof(T).FullName);
    }
}
