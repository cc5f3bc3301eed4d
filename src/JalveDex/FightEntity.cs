using UnityEngine;

namespace JalveDex
{
    /// <summary>The client-side body of a fighting unit (Player, Weapon).</summary>
    public class FightEntity : MonoBehaviour
    {
    }
}
