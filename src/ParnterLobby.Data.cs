/*
 * Entity that reads ShowWeaponData when shown and asks the loader to hide it at once if its show
 * flag is off; when attached, it takes its parent's name and resets local position, rotation and
 * scale so it sits exactly on the attach transform.
 */
using GHGameKit;
using UnityEngine;
using JalveDex;



public class ShowWeapon : GameEntity
{
    private ShowWeaponData m_pData;

    protected override void OnShow(object userData)
    {
        base.OnShow(userData);
        
        m_pData = userData as ShowWeaponData;

        if (!m_pData.m_bShow)
        {
            GameManager.ResEntityLoader.HideEntity(Id);
            return;
        }
    }

    protected override void OnAttachTo(BasicEntityLogic parentEntity, Transform parentTransform, object userData)
    {
        base.OnAttachTo(parentEntity, parentTransform, userData);

        Name = string.Format("Weapon of {0}", parentEntity.Name);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }
}
