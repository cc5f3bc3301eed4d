// Stand-in for Odin's OdinSerializeAttribute (Unity asset): marks a field Odin's serializer saves.
using System;

namespace Sirenix.Serialization
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public partial class OdinSerializeAttribute : Attribute
    {
    }
}
