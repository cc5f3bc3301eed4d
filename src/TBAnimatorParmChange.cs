/*
 * A state machine behaviour that writes configured parameter values to the Animator when its state
 * is entered and when it is exited. Entering applies BoolEnter, then FloatEnter, then IntEnter;
 * exiting applies the matching Exit arrays in the same order. Each entry sets the parameter named
 * by its name to its data value. Every array must be non-null, because each loop reads its Length;
 * an empty array sets nothing.
 */
using UnityEngine;

public class TBAnimatorParmChange : StateMachineBehaviour
{
    [Header("Exit Trigger")] public BoolData[] BoolExit;
    public FloatData[] FloatExit;

    public IntData[] IntExit;

    [Header("Enter Trigger")] public BoolData[] BoolEnter;
    public FloatData[] FloatEnter;
    public IntData[] IntEnter;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        int i = 0;
        for (; i < BoolEnter.Length; i++) animator.SetBool(BoolEnter[i].name, BoolEnter[i].data);

        i = 0;
        for (; i < FloatEnter.Length; i++) animator.SetFloat(FloatEnter[i].name, FloatEnter[i].data);

        i = 0;
        for (; i < IntEnter.Length; i++) animator.SetInteger(IntEnter[i].name, IntEnter[i].data);
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        int i = 0;
        for (; i < BoolExit.Length; i++) animator.SetBool(BoolExit[i].name, BoolExit[i].data);

        i = 0;
        for (; i < FloatExit.Length; i++) animator.SetFloat(FloatExit[i].name, FloatExit[i].data);

        i = 0;
        for (; i < IntExit.Length; i++) animator.SetInteger(IntExit[i].name, IntExit[i].data);
    }
}
