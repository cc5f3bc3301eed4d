/*
 * Drives a vertical hop of the owner during the base ground-jump action. JumpStart records the
 * owner's height and arms the hop. Each OnUpdate then raises the owner until it is m_nHeihtMax
 * above that height, lowers it again, and snaps it back, before the base update runs.
 */
using JalveDex;
using UnityEngine;

public class SkillActionJumpToGroundMonster : SkillActionJumpToGround
{
    private int m_nUpOver; //弹上天

    private float m_nSudu = 6;
    private float m_nHeihtMax = 2;
    private float m_nHeiht = 0;
    private float m_nNow;

    private int m_nStartJump = 0;
    public override void OnStart(Character pOwner, SkillBase pSkill, DRCPNSkillAction ActionCfg,
        SActionParam param)
    {
        m_nStartJump = 0;
        m_nHeiht = 0;
        base.OnStart(pOwner, pSkill, ActionCfg, param);
        

    }
    public override ActionStatus OnUpdate()
    {
        UpdateJump();
        return base.OnUpdate();
    }
    
    void UpdateJump()
    {
        if (m_nStartJump == 1)
        {
            if (m_nUpOver == 0)
            {
                // The owner rises m_nSudu units per second. At 6 units and 60 fps that is 0.1 per
                // frame, so a rise of 2 takes about 20 frames.
                m_nHeiht = Time.deltaTime *m_nSudu;
                m_pOwner.transform.position += Vector3.up * m_nHeiht;
                if (m_pOwner.transform.position.y-m_nNow >=m_nHeihtMax)
                {
                    m_nHeiht = 0;
                    m_nUpOver = 1;
                }
            }
            else
            {
                m_nHeiht = Time.deltaTime *m_nSudu;
                m_pOwner.transform.position -= Vector3.up * m_nHeiht;
                // When the owner reaches or passes the recorded height, it is clamped there and
                // the flags are cleared, so the next JumpStart can begin a new hop.
                if (m_nNow-m_pOwner.transform.position.y >= 0)
                {
                    var pos = m_pOwner.transform.position;
                    pos.y = m_nNow;
                    m_pOwner.transform.position = pos;
                    m_nHeiht = 0;
                    m_nStartJump = 0;
                    m_nUpOver = 0;
                }
            }
        }
    }

    public override void JumpStart()
    {
        // This is the base height that both the rise and the fall are measured against.
        m_nNow = m_pOwner.transform.position.y;
        m_nStartJump = 1;
    }

}
