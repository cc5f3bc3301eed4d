// Stand-in for UnityEngine.Animator: keeps the triggers set and the playback speed.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
        public float speed = 1f;
        public string lastTrigger;

        public void SetTrigger(string name) => lastTrigger = name;
    }
}
