// Stand-in for Spine's Spine.Unity.SkeletonAnimation (the runtime is not here): the animation a world
// skeleton plays.
using UnityEngine;

namespace Spine.Unity
{
    public partial class SkeletonAnimation : MonoBehaviour
    {
        public string AnimationName;
        public bool loop = true;
    }
}
