/*
 * Each update, until a timer stops it, works out an aim point and stores it in the action
 * parameter. The ray starts at the owner's start attach point and aims at the target's attach
 * point or shoot point, or straight ahead at full range if there is no target. Only the vertical
 * tilt of that direction is kept and applied to the owner's forward. A physics raycast along the
 * result gives the hit point, or the point at full range if nothing is hit. Unless the aim line
 * type is 1, the direction is also sent over the network.
 */
using UnityEngine;
using JalveDex;

public class SkillActionAim : SkillActionBase
{
    private float m_fStartTime;
    private TargetableObj m_pTarget;
    private Vector3 vDir;
    private Vector3 m_vRealTimePoint;
    private float m_fRange;//准星射线的最大长度
    private int m_nRaycastLayerMask;

    private int startPosId;
    private int targetPosId;
    private int m_nAimLineType;

    public override void OnStart(Character pOwner, SkillBase pSkill, DRCPNSkillAction ActionCfg, SActionParam param)
    {
        base.OnStart(pOwner, pSkill, ActionCfg, param);
        m_fRange = ActionCfg.aimLength;
        startPosId = ActionCfg.startPosId;
        targetPosId = ActionCfg.targetPosId;
        m_nAimLineType = ActionCfg.aimLineType;

        int layerType = ActionCfg.penetration_layer;
        // Layer types 0 and 1 each pick a fixed raycast mask; any other value leaves the mask
        // field as it was.
        if (layerType == 0)
        {
            m_nRaycastLayerMask = 33938;
        }
        else if (layerType == 1)
        {
            m_nRaycastLayerMask = 4228738;
        }
        // The target is fetched once here, and every later update aims at this same object.
        m_pTarget = GetTarget();
        m_fStartTime = gamePlay.m_time;

        //关闭瞄准线，与表现同步
        if(ActionCfg.aimLineId != -1)
        {
            // The rotation stops aimLineFlashTime ms before the sustain time ends. For example,
            // 1000 and 200 freeze the aim point after 800 ms.
            pOwner.m_GamePlay.m_timer.DelayMilliseconds(m_nSustaintime - ActionCfg.aimLineFlashTime, StopRote, null, false);
        }
    }

    private void StopRote()
    {
        m_bCanRotate = false;
    }

    bool isFindPosOk = true;
    float angularSpeed = 100f;
    public override ActionStatus OnUpdate()
    {
        if (m_bCanRotate)
        {
            UpdateRealTimePoint();
            m_sParam.SetPos(m_vRealTimePoint);
        }

        return base.OnUpdate();
    }

    private void UpdateRealTimePoint()
    {
        Vector3 startPos = m_pOwner.GetAttachPoint(startPosId).position;
        Vector3 forward = m_pOwner.transform.forward;
        Vector3 endPos = (startPos + forward * m_fRange);     
        if (m_pTarget)
        {
            Character pChar = m_pTarget as Character;
            // Casting to object makes this a plain reference test of the `as` result, telling a
            // Character target from any other targetable.
            if ((object)pChar != null)
            {
                endPos = pChar.GetAttachPoint(targetPosId).position;
            }
            else
            {
                endPos = m_pTarget.OnGetPlaceShoot().position;
            }
        }
        Vector3 dir = (endPos - startPos).normalized;


        // The angle between the direction and its horizontal projection is its elevation; it is
        // made negative when the direction points down. For example, (0, 0.5, 0.866) gives +30.
        float angle = Vector3.Angle(dir, Vector3.ProjectOnPlane(dir, Vector3.up));
        if (dir.y < 0)
            angle = -angle;
        // The axis is forward × up, so rotating forward by the signed angle gives the owner's
        // facing tilted to the target's pitch, while the target's sideways offset is ignored.
        Quaternion q = Quaternion.AngleAxis(angle, Vector3.Cross(forward, Vector3.up));
        Vector3 outpos = q * forward;
        Vector3 endPosNor = outpos.normalized;
        // The ray starts at the owner's horizontal position but at the start attach point's
        // height.
        Vector3 startPosProject = new Vector3(m_pOwner.transform.position.x, startPos.y, m_pOwner.transform.position.z);
        if (m_pOwner.gameObject.scene.GetPhysicsScene().Raycast(startPosProject, endPosNor, out var hit, m_fRange, m_nRaycastLayerMask, QueryTriggerInteraction.UseGlobal))
        {
            m_vRealTimePoint = hit.point;
        }
        else
        {
            m_vRealTimePoint = startPosProject + endPosNor * m_fRange;
        }

        //单位朝向与瞄准线关联，可以选择关闭
        if(m_nAimLineType != 1)
        {
            m_pOwner.skillControllerNetwork.ClientActionAimDir(m_pSkill.m_pSkillKey, this.netId, endPosNor.normalized);
        }
    }
}
