// Stand-in for Mirror's ClientRpcAttribute: a server-to-observers call, dispatched by reflection on the clients (NetworkBehaviour.SendRpc sends it).
using System;

namespace Mirror
{
    [AttributeUsage(AttributeTargets.Method)]
    public partial class ClientRpcAttribute : Attribute
    {
        public int channel;
        public bool includeOwner = true;
    }
}
