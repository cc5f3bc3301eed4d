/*
 * Drives a weapon Animator: each shot sets the shoot coefficient and optionally fires the Fire
 * trigger.
 */
using UnityEngine;

public class WeaponAnimCtl : MonoBehaviour
{
    static readonly int Fire = Animator.StringToHash("Fire");
    static readonly int ShootCoefficient = Animator.StringToHash("ShootCoefficient");

    private Animator m_animator;

    public void Init(Animator animator)
    {
        m_animator = animator;
    }

    public void OnFire(bool isDoAnim, float shootCoefficient)
    {
        // Before Init the animator is null and both calls are skipped.
        m_animator?.SetFloat(ShootCoefficient, shootCoefficient);
        
        if (isDoAnim) {
            m_animator?.SetTrigger(Fire);
        }
    }
}
