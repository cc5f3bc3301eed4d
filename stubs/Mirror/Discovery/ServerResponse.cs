// Stand-in for Mirror's network discovery ServerResponse (uri and serverId, as GeneratedNetworkCode writes them).
using System;

namespace Mirror.Discovery
{
    public partial struct ServerResponse : NetworkMessage
    {
        public Uri uri;
        public long serverId;
    }
}
