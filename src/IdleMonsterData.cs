/*
 * Holds per-instance spawn settings (partner id, weapon item id, level, title flag), taking a new
 * serial id from GameManager.Entity on each construction.
 */
using UnityEngine;
using JalveDex;

//挂机界面怪物预制体实体数据类
public class IdleMonsterData : EntityData
{
    public int m_nPartnerID;
    public int m_nWeaponItemID;
    /// <summary>
    /// Position starts at the origin and the parent stays null until a caller sets them.
    /// </summary>
    public Vector3 m_pPos = Vector3.zero;
    public Transform m_pParent;
    public bool m_bShowTitle = false;
    public int m_nLevel;
    

    public IdleMonsterData(int nTypeID,int nPartnerID,int nWeaponItemID,int nLevel,bool bShowTitle)
    : base(EntityExtension.GenerateSerialId(GameManager.Entity), nTypeID)
    {
        m_nPartnerID = nPartnerID;
        m_nWeaponItemID = nWeaponItemID;
        m_bShowTitle = bShowTitle;
        m_nLevel = nLevel;
        
    }
}
