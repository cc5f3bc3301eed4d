/*
 * Tracks whether a partner is running (1) or stopped (2), with 0 before any change, accepting a
 * change at most once per second.
 */
using UnityEngine;
using TrueSync;

public class PartnerInputCtrl : MonoBehaviour
{
    public int m_nMoveState { get; private set;} = 0; 

    private float m_fPrevCheckTime = -1f;


    void SetMoveState(bool bToState)
    {
        // The timestamp moves only on a real change, so repeating the current state does not
        // extend the wait.
        if (Time.time - m_fPrevCheckTime < 1f)
            return;
        int nSetValue = bToState ? 1 : 2;

        if (m_nMoveState == nSetValue)
            return;

        m_fPrevCheckTime = Time.time;
        m_nMoveState = nSetValue;
        FightEventHelper.FightEventFormType nType = bToState ? FightEventHelper.FightEventFormType.Run_Start : FightEventHelper.FightEventFormType.Run_Stop;
    }
}
