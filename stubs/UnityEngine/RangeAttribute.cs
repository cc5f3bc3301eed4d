// Stands in for the Unity engine's Range attribute: the bounds of a number field in the editor's inspector.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed partial class RangeAttribute : Attribute
    {
        public readonly float min, max;

        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }
}
