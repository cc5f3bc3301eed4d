// Stand-in for Mirror's CommandAttribute: a client-to-server call, dispatched by reflection on the server (NetworkBehaviour.SendCommand sends it).
using System;

namespace Mirror
{
    [AttributeUsage(AttributeTargets.Method)]
    public partial class CommandAttribute : Attribute
    {
        public int channel;
        public bool requiresAuthority = true;
    }
}
