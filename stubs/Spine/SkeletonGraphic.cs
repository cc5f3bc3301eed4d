// Stand-in for Spine's Spine.Unity.SkeletonGraphic: a skeleton drawn in the UI.
using UnityEngine.UI;

namespace Spine.Unity
{
    public partial class SkeletonGraphic : MaskableGraphic
    {
        public Spine.AnimationState AnimationState { get; } = new Spine.AnimationState();
    }
}
