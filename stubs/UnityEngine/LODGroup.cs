// Stand-in for UnityEngine.LODGroup and LOD: an object's levels of detail, each with its renderers.
namespace UnityEngine
{
    public partial class LODGroup : Component
    {
        private LOD[] _lods = new LOD[0];

        public LOD[] GetLODs() => _lods;

        public void SetLODs(LOD[] lods) => _lods = lods;
    }

    public struct LOD
    {
        public Renderer[] renderers;
    }
}
