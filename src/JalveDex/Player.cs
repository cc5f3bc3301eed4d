using GHGame;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// MonoEntity
    /// </summary>
    public class Player : FightEntity
    {
    }
}
