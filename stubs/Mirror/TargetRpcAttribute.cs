// Stand-in for Mirror's TargetRpcAttribute: a server-to-one-client call, dispatched by reflection on that client (NetworkBehaviour.SendTargetRpc sends it).
using System;

namespace Mirror
{
    [AttributeUsage(AttributeTargets.Method)]
    public partial class TargetRpcAttribute : Attribute
    {
        public int channel;
    }
}
