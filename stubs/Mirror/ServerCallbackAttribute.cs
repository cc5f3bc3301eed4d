// Stand-in for Mirror's ServerCallbackAttribute: marks a server-only callback (a marker here).
using System;

namespace Mirror
{
    [AttributeUsage(AttributeTargets.Method)]
    public partial class ServerCallbackAttribute : Attribute
    {

    }
}
