// Stands in for the Unity engine's DefaultExecutionOrder: the player loop calls lower orders' scripts first.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public partial class DefaultExecutionOrder : Attribute
    {
        public int order { get; }

        public DefaultExecutionOrder(int order) { this.order = order; }
    }
}
