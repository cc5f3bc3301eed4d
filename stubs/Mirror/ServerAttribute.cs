// Stand-in for Mirror's ServerAttribute: marks a server-only method (a marker here).
using System;

namespace Mirror
{
    [AttributeUsage(AttributeTargets.Method)]
    public partial class ServerAttribute : Attribute
    {

    }
}
