// Stand-in for UnityEngine.TrailRenderer: the trail behind a moving object, as points it passed.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class TrailRenderer : Renderer
    {
        public int positionCount { get; private set; }

        public void Clear() => positionCount = 0;
    }
}
