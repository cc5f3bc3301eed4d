/*
 * Rotates the NPC about the vertical axis toward a target yaw at fSpeed degrees per second,
 * picking the direction from the clockwise distance. It drives the animator Turn integer through 1
 * or -1, then 0. On arrival it fires TurnToNpc on the given broker and destroys itself, so each
 * component performs one turn.
 */
using BehaviorDesigner.Runtime.Tasks;
using TrueSync;
using UnityEngine;
using JalveDex;

public class NpcTurn : MonoBehaviour
{
    private int nDir = 1;

    public float m_nToAngle;
    public float fSpeed;
    public bool Turning = false;
    private Animator m_pAnimator = null;

    private IEventBroker m_pEventObj = null;

    public bool IsDes = false;
    
    public void StartTurn(float nToAngle,float sp, Animator ani , IEventBroker eventObj)
    {
        m_nToAngle = nToAngle;
        fSpeed = sp;
        m_pAnimator = ani;
        m_pEventObj = eventObj;
        nDir = 1;
        var Angles = this.transform.eulerAngles;
        if (moveTo(Angles.y , m_nToAngle) >= 180)
        {
            nDir = -1;
        }

        if (ani != null)
        {
            ani.SetInteger("Turn", nDir);
        }

        Turning = true;
    }

    /// <summary>
    /// Clockwise distance from nFrom to nTo: 350 to 10 gives 360 - 350 + 10 = 20, so nDir stays 1;
    /// 10 to 200 gives 190, so the turn reverses. Equal angles give 360.
    /// </summary>
    float moveTo(float nFrom, float nTo)
    {
        if(nTo > nFrom)
            return nTo - nFrom;
        else
            return 360 - nFrom + nTo;
        
    }
    
    
    void Update()
    {
        if (!Turning)
            return;

        // Only negative results are wrapped, and x and z rotation are forced to 0 each frame.
        var angle = this.transform.eulerAngles.y + nDir * fSpeed * Time.deltaTime;
        if (angle < 0)
        {
            angle += 360;
        }

        this.transform.eulerAngles = new Vector3(0 , angle, 0);

        // The tolerance is two frames of rotation, so one step cannot skip past the target
        // unnoticed.
        if (Mathf.Abs(angle - m_nToAngle) < fSpeed * Time.deltaTime * 2)
        {
            if (m_pAnimator != null)
            {
                m_pAnimator.SetInteger("Turn", 0);
            }

            var obj = this.GetComponent<Npc>();
            SynEventHandler.ExecuteEvent(m_pEventObj, "TurnToNpc", 0);
    
            Turning = false;
            this.enabled = false;
            IsDes = true;
            GameObject.Destroy(this);
        }
    }
}
