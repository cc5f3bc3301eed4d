// Stand-in for UnityEngine.Texture2D (the engine is not here): a width x height block of Color32 pixels in memory.
using System;

namespace UnityEngine
{
    public partial class Texture2D : Object
    {
        Color32[] m_Pixels;

        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            m_Pixels = new Color32[width * height];
        }

        public Color32[] GetPixels32() => (Color32[])m_Pixels.Clone();

        public void SetPixels32(Color32[] colors)
        {
            if (colors.Length != m_Pixels.Length) throw new ArgumentException($"Texture2D.SetPixels32: {colors.Length} pixels for a {width}x{height} texture");
            m_Pixels = (Color32[])colors.Clone();
        }
    }
}
