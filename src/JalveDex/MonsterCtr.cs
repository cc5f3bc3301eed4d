using UnityEngine;

namespace JalveDex
{
    /// <summary>A monster's body control: the animator its AI phases drive (int parameter ModeState).</summary>
    public class MonsterCtr
    {
        public Animator animator;
    }
}
