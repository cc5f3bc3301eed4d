// Stands in for the Unity engine's LayerMask: a bit mask of layers, with the layer names the project sets.
using System;

namespace UnityEngine
{
    [Serializable]
    public partial struct LayerMask
    {
        int m_Mask;

        public static readonly string[] layerNames = new string[32];

        static LayerMask()
        {
            string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
            Array.Copy(builtIn, layerNames, builtIn.Length);
        }

        public int value { get => m_Mask; set => m_Mask = value; }

        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? layerNames[layer] ?? "" : "";

        public static int NameToLayer(string layerName) => Array.IndexOf(layerNames, layerName);
    }
}
