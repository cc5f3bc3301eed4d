// Stands in for the Unity engine's SerializeField: a non-public field saved with the object (Instantiate copies it).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)]
    public sealed partial class SerializeField : Attribute
    {
    }
}
