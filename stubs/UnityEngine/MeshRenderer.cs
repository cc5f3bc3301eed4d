// Stand-in for UnityEngine.MeshRenderer.
namespace UnityEngine
{
    public partial class MeshRenderer : Renderer
    {
    }
}
