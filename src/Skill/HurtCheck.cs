/*
 * Tags a hit collider with a body part and, when no owner is assigned, finds the owning target on
 * itself or a parent during Awake.
 */
using UnityEngine;
using JalveDex;

/// <summary>
/// 受击碰撞体：标记部位，指向所属目标
/// </summary>
public class HurtCheck : MonoBehaviour
{
    public DamagePart damagePart = DamagePart.Body;
    public TargetableObj targetableObj;

    void Awake()
    {
        if (targetableObj == null) targetableObj = GetComponentInParent<TargetableObj>();
    }
}
