// Stand-in for Mirror's ClientAttribute: marks a client-only method (a marker here).
using System;

namespace Mirror
{
    [AttributeUsage(AttributeTargets.Method)]
    public partial class ClientAttribute : Attribute
    {

    }
}
