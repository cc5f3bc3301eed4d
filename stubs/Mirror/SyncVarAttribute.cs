// Stand-in for Mirror's SyncVarAttribute: marks a field the NetworkBehaviour stand-in serializes by reflection; hook names the method called with (old, new) on a change.
using System;

namespace Mirror
{
    [AttributeUsage(AttributeTargets.Field)]
    public partial class SyncVarAttribute : Attribute
    {
        public string hook;
    }
}
