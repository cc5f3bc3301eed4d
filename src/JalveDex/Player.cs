using GHGame;
using UnityEngine;
using UnityEngine.Profiling;
using JalveDex.GameLogic;

namespace JalveDex
{
    /// <summary>
    /// MonoEntity
    /// </summary>
    public class Player : FightEntity
    {
    }
}
