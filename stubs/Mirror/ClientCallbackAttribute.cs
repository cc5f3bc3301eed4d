// Stand-in for Mirror's ClientCallbackAttribute: marks a client-only callback (a marker here).
using System;

namespace Mirror
{
    [AttributeUsage(AttributeTargets.Method)]
    public partial class ClientCallbackAttribute : Attribute
    {

    }
}
