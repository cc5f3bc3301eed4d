/*
 * Holds what every warn shape shares: a position offset, the partner and its model transform, set
 * by SetData before use. SetGameObjectPos places objects at target plus offset.
 */
using UnityEngine;
using JalveDex;

public class WarnShapeBase
{
    protected Vector3 m_nPositionOffset;
    protected Partner m_pPartner;
    protected Transform m_pOwnerTrans;

    public void SetData(Vector3 offset, Partner partner)
    {
        m_nPositionOffset = offset;
        m_pPartner = partner;
        m_pOwnerTrans = m_pPartner.m_pModel.transform;
    }
    
    public virtual void SetGameObjectPos(GameObject obj, Vector3 targetPos)
    {
        obj.transform.position = targetPos = targetPos + m_nPositionOffset;
    }

    protected virtual void CancelSkill()
    {
        
    }
}
