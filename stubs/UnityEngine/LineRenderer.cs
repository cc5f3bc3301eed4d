// Stand-in for UnityEngine.LineRenderer: a renderer drawing a polyline through positionCount points.
namespace UnityEngine
{
    public partial class LineRenderer : Renderer
    {
        public int positionCount;
        public float startWidth = 1f;
        public float endWidth = 1f;
        public LineTextureMode textureMode;
        public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
    }
}
