// Stands in for the Unity engine's SerializeField: a non-public field saved with the object (Instantiate copies it);
// like the engine's, it may stand on any declaration.
using System;

namespace UnityEngine
{
    public sealed partial class SerializeField : Attribute
    {
    }
}
