/*
 * A server-to-client packet that carries a string payload in msgpack and reports
 * PacketType.ServerToClient; Clear does nothing.
 */
using Google.Protobuf;

namespace JalveDex
{
    /// <summary>
    /// 服务器到客户端的包。
    /// </summary>
    public class SCPacket : PacketBase
    {
        public string msgpack;
        public SCPacket()
        {
        }
        public override PacketType PacketType
        {
            get
            {
                return global::PacketType.ServerToClient;
            }
        }

        public void Clear()
        {
        }
    }
}
