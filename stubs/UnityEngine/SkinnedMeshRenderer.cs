// Stand-in for UnityEngine.SkinnedMeshRenderer: a renderer of a skinned mesh; whether it updates its bounds offscreen.
namespace UnityEngine
{
    public partial class SkinnedMeshRenderer : Renderer
    {
        public bool updateWhenOffscreen;
    }
}
