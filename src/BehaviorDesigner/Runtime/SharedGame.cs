/*
 * Adds a public Value property that reads and writes the stored mValue directly.
 */
using UnityEngine;
namespace BehaviorDesigner.Runtime {
public abstract class SharedGame<T> : SharedVariable<T>
{
    public T Value { get => mValue; set => mValue = value; }
}
}
