/*
 * Entity interface exposing one boolean query, IsInActive.
 */
using UnityEngine;
using JalveDex;

namespace JalveDex
{
    /// <summary>
    /// Entity对上层接口
    /// </summary>
    public interface IEntity
    {
        bool IsInActive();
    }
}
