/*
 * Holds per-instance spawn settings (partner id, level, title flag), takes a new serial id on
 * construction and resolves the weapon config once from its id.
 */
using UnityEngine;
using JalveDex;

//挂机界面玩家预制体实体数据类
public class IdlePartnerData : EntityData
{
    public int m_nPartnerID;
    public Transform m_pParent;
    public DRCPNWeapon m_pWeaponCfg;
    public bool m_bDel = false;
    public bool m_bShowTitle = false;
    public int m_nLevel;
    public Vector3 m_pPos = Vector3.zero;

    public IdlePartnerData(int nTypeID, int nPartnerID,int nWeaponID, int nLevel, bool bShowTitle)
        : base(EntityExtension.GenerateSerialId(GameManager.Entity), nTypeID)
    {
        m_nPartnerID = nPartnerID;
        m_bShowTitle = bShowTitle;
        m_nLevel = nLevel;
        // An unknown weapon id leaves m_pWeaponCfg at its default, and the id itself is not
        // stored.
        DRCPNWeapon.m_szDict.TryGetValue(nWeaponID ,out m_pWeaponCfg); 
    }
}
