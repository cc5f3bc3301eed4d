/*
 * Manages one weapon slot of a partner on top of a PlayerWeapon. On equip it saves the previous
 * weapon's clip and disables that weapon unless another manager or the secondary slot still uses
 * it. It then registers the new weapon and reconciles the clip count. Reasons to stop holding the
 * gun are kept as a set, and the gun is held again only when the set empties. Reload requests pass
 * through CanReload's ordered checks. Init must run first, because the partner and weapon system
 * are used without null checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using TrueSync;
using UnityEngine;
using JalveDex;

public class WeaponManager
{
    /// <summary>
    /// Null before the first EquipWeapon and again after UnUseWeapon.
    /// </summary>
    WeaponItemData m_curUseWeapon { get; set; } = null;
    public bool m_bShootShowAim = false;
    bool m_bWaitReadyToEnd = false;
    float m_fLastShootOverFlowTime = 0;
    ShootState m_nShootState = ShootState.None;

    public ShootInput m_nShootInput { get; set;} = ShootInput.Off;
    TrueSync.PlayerWeapon m_pWeaponSystem = null;
    public bool LHandWeapn { get; protected set; } = false;
    WeaponAnimCtl m_weaponAnimCtl = null;

    /// <summary>
    /// Describes the model requested by the last EquipWeapon; WeaponCreateOk accepts only a weapon
    /// built from this exact object.
    /// </summary>
    public JalveDex.WeaponData CurWeaponData { get; private set; } = null;
    Partner m_pPartner;

    /// <summary>
    /// Counts as firing while in any shoot state, and also while the weapon system is reloading.
    /// </summary>
    public bool bNowFire => m_nShootState != ShootState.None || m_pWeaponSystem.reloading;
    public bool IsReadyOrShoot => m_nShootState == ShootState.Shoot || m_nShootState == ShootState.Ready;
    public bool IsShoot => m_nShootState == ShootState.Shoot;

    /// <summary>
    /// Reasons that suspend holding the gun; several can be active at once.
    /// </summary>
    public enum ExitHoldGunType
    {
        Reload = 0,     //正常装弹换弹夹
        PlayAni = 1,
        JiFei = 2,
        Revive = 3,
        Damage = 4,
        BingDong = 5,
        Skill = 6,
        Use = 7,
        Roll = 8,
        JiHuo = 9
    }

    /// <summary>
    /// Active suspension reasons, each held at most once.
    /// </summary>
    List<ExitHoldGunType> m_sdzExitHoldGunTypes = new List<ExitHoldGunType>();

    /// <summary>
    /// Registers this manager with the weapon system so its callbacks reach this instance.
    /// </summary>
    public void Init(Partner pPartner, TrueSync.PlayerWeapon pPWeapon, WeaponItemData pWeaponData, bool bLHand = false)
    {
        m_pPartner = pPartner;
        m_pWeaponSystem = pPWeapon;
        
        m_pWeaponSystem.SetManager(this);
        
        LHandWeapn = bLHand;
    }

    public void AddWeapon(WeaponItemData pWeaponItem)
    {
        EquipWeapon(pWeaponItem);
    }

    /// <summary>
    /// Matches by unique ID against every weapon in the partner's weaponDic.
    /// </summary>
    bool IsWeaponEquipped(WeaponItemData pWeaponData)
    {
        if (pWeaponData == null || m_pPartner?.m_pData == null)
            return false;

        foreach (var pEquippedWeapon in m_pPartner.m_pData.weaponDic.Values)
        {
            if (pEquippedWeapon != null && pEquippedWeapon.m_nUniqueID == pWeaponData.m_nUniqueID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when the partner's primary or secondary manager, other than this one, currently holds a
    /// weapon with the same unique ID.
    /// </summary>
    bool IsWeaponActiveByOtherManager(WeaponItemData pWeaponData)
    {
        if (pWeaponData == null || m_pPartner == null)
            return false;

        int nWeaponUniqueID = pWeaponData.m_nUniqueID;
        return (m_pPartner.m_pWeaponManager != null && m_pPartner.m_pWeaponManager != this && m_pPartner.m_pWeaponManager.GetWeaponItem()?.m_nUniqueID == nWeaponUniqueID) ||
          (m_pPartner.m_pSecWPMgr != null && m_pPartner.m_pSecWPMgr != this && m_pPartner.m_pSecWPMgr.GetWeaponItem()?.m_nUniqueID == nWeaponUniqueID);
    }

    /// <summary>
    /// True only while BodyState is above 0, the network entity reports the secondary weapon
    /// active, and this weapon is the data's secondary weapon.
    /// </summary>
    bool IsWeaponExpectedActiveAsSec(WeaponItemData pWeaponData)
    {
        if (pWeaponData == null || m_pPartner?.m_pData == null || m_pPartner.playerNetworkEntity == null)
            return false;

        if (m_pPartner.BodyState <= 0 || !m_pPartner.playerNetworkEntity.authoritativeSecWeaponActive)
            return false;

        WeaponItemData pSecWeaponData = m_pPartner.m_pData.GetSecWeapon();
        return pSecWeaponData != null && pSecWeaponData.m_nUniqueID == pWeaponData.m_nUniqueID;
    }

    /// <summary>
    /// Writes the active flag into the sync data for the weapon's equipped position; when that slot
    /// has no sync data it logs the details and changes nothing.
    /// </summary>
    void SetWeaponActive(WeaponItemData pWeaponData, bool active)
    {
        if (pWeaponData == null || m_pPartner?.m_pData == null || m_pPartner.partnerNetworkEntityUp == null)
            return;

        int equippedPos = m_pPartner.m_pData.GetWeaponPosition(pWeaponData);
        SyncWeaponData syncData = m_pPartner.partnerNetworkEntityUp.GetWeaponSyncDataByPos(equippedPos);
        if (syncData == null)
        {
            GHGameKit.GHLog.Error(string.Format(
                "SetWeaponActive failed: sync data is null. active={0}, weaponUniqueID={1}, weaponId={2}, pos={3}, partnerId={4}",
                active,
                pWeaponData.m_nUniqueID,
                pWeaponData.weaponXml != null ? (object)pWeaponData.weaponXml.Id : null,
                equippedPos,
                m_pPartner.Id));
            return;
        }

        syncData.m_active = active;
    }

    /// <summary>
    /// The old weapon is disabled only if it is equipped, no other manager holds it, and it is not
    /// expected to be active as secondary.
    /// </summary>
    void DisableOldWeaponIfInactive(WeaponItemData pWeaponData)
    {
        if (!IsWeaponEquipped(pWeaponData))
            return;

        if (IsWeaponActiveByOtherManager(pWeaponData))
            return;

        if (IsWeaponExpectedActiveAsSec(pWeaponData))
            return;

        WeaponMgr.DisAbleWeapon(m_pPartner.m_pData, pWeaponData);
        SetWeaponActive(pWeaponData, false);
    }

    /// <summary>
    /// A switch is a change between two nonzero IDs: previous 0 is not a switch, 12 to 12 is not,
    /// 12 to 15 is. pWeaponData must not be null, since its weaponXml is read without a guard.
    /// CurWeaponData is rebuilt last with a fresh serial ID, which makes any earlier WeaponCreateOk
    /// stale.
    /// </summary>
    public void EquipWeapon(WeaponItemData pWeaponData)
    {
        var pPrevWeapon = m_curUseWeapon;
        int prevWeaponID = m_curUseWeapon?.m_nUniqueID ?? 0;
        int nextWeaponID = pWeaponData != null ? pWeaponData.m_nUniqueID : 0;
        bool switchWeapon = prevWeaponID != 0 && prevWeaponID != nextWeaponID;

        // The old clip must be saved before AddWeapon replaces the current weapon.
        if (switchWeapon && m_pWeaponSystem.currentWeapon != null)
        {
            pPrevWeapon.SetLeftClips(m_pWeaponSystem.GetCurWeaponClip());
        }

        if (switchWeapon)
        {
            m_pWeaponSystem.BreakReload();
            m_pPartner.m_pSecWeapon?.BreakReload();
        }

        if (switchWeapon)
        {
            DisableOldWeaponIfInactive(pPrevWeapon);
        }

        m_pPartner.m_playerData.RecordPickWeapon(pWeaponData);
        m_curUseWeapon = pWeaponData;
        m_pWeaponSystem.AddWeapon(pWeaponData.weaponXml, null);
        m_pWeaponSystem.SetWeaponData(m_curUseWeapon);
        m_pWeaponSystem.currentWeapon?.RefreshClipMaxCache();
        WeaponMgr.ActiveWeapon(m_pPartner.m_pData, pWeaponData);
        m_pWeaponSystem.currentWeapon?.AddWeaponAttr(m_curUseWeapon.weaponXml.m_szWeaponAttr, "Equip");
        SyncClipAfterEquip(m_curUseWeapon);
        m_pWeaponSystem.ChooseWeapon();
        SynEventHandler.ExecuteEvent(m_pPartner.m_pData, "WeaponSystem_Equip");

        // A weapon switched in with an empty clip starts reloading at once.
        if (switchWeapon)
        {
            if (m_pWeaponSystem.currentWeapon.clipSize <= 0)
            {
                Reload();
            }
            FightEventHelper.ExecuteWeaponEvent(
                FightEventHelper.FightEventFormType.WeaponChanged, 
                m_pPartner.m_TargetableObjectData, 
                new FEPWeapon(m_pPartner.m_TargetableObjectData, 0));
        }

        CurWeaponData = new WeaponData(JalveDex.EntityExtension.GenerateSerialId(JalveDex.GameManager.Entity), m_curUseWeapon.weaponXml.m_nModelID, m_pPartner.Id, m_curUseWeapon.weaponXml.m_nWeaponId);
    }

    /// <summary>
    /// Picks the clip count to apply. A negative saved count, or a saved count equal to the
    /// database maximum while the weapon allows more, takes the weapon's value. Example: leftClips
    /// -1 and actual 30 gives 30. A saved count above what the weapon allows (40 against 30) is
    /// kept for now, passed with false, and rechecked after two frames.
    /// </summary>
    void SyncClipAfterEquip(WeaponItemData pWeaponData)
    {
        var weapon = m_pWeaponSystem.currentWeapon;
        if (weapon == null || pWeaponData == null)
            return;

        int actualClip = weapon.GetRemainClipMax();
        int expectedClip = pWeaponData.leftClips;
        long dbClip = pWeaponData.weaponXml?.MaxClips() ?? actualClip;
        bool delayedCheck = false;

        if (expectedClip < 0 || (dbClip > 0 && expectedClip == dbClip && actualClip > expectedClip))
            expectedClip = actualClip;
        else if (expectedClip > actualClip)
            delayedCheck = true;

        pWeaponData.SetLeftClips(expectedClip);
        m_pWeaponSystem.SetClip(expectedClip, !delayedCheck);

        if (delayedCheck)
            DelayCheckClipAfterEquip(pWeaponData.m_nUniqueID);
    }

    /// <summary>
    /// If the partner, game play or timer is missing, the recheck never runs.
    /// </summary>
    void DelayCheckClipAfterEquip(int weaponUniqueID)
    {
        m_pPartner?.m_GamePlay?.m_timer?.DelayFrame(2, () => CheckClipAfterEquip(weaponUniqueID));
    }

    /// <summary>
    /// Skips the recheck if a different weapon was equipped in the meantime, then clamps the clip
    /// down to the weapon's maximum.
    /// </summary>
    void CheckClipAfterEquip(int weaponUniqueID)
    {
        if (m_curUseWeapon == null || m_curUseWeapon.m_nUniqueID != weaponUniqueID)
            return;

        var weapon = m_pWeaponSystem.currentWeapon;
        if (weapon == null)
            return;

        int actualClip = weapon.GetRemainClipMax();
        int currentClip = m_pWeaponSystem.GetCurWeaponClip();
        long dbClip = m_curUseWeapon.weaponXml?.MaxClips() ?? actualClip;

        if (currentClip < 0 || (dbClip > 0 && currentClip == dbClip && actualClip > currentClip))
            currentClip = actualClip;
        else if (currentClip > actualClip)
            currentClip = actualClip;

        m_curUseWeapon.SetLeftClips(currentClip);
        m_pWeaponSystem.SetClip(currentClip, true);
    }

    public WeaponItemData GetWeaponItem()
    {
        return m_curUseWeapon;
    }

    /// <summary>
    /// The flag is set before the weapon is cleared, so CanReload returns -3 from then on; no
    /// method here sets it back to false.
    /// </summary>
    public void UnUseWeapon()
    {
        m_bUnUseWeapon = true;
        ExitHoldGun(ExitHoldGunType.Use);
        m_curUseWeapon = null;
    }

    /// <summary>
    /// Removes one reason and resumes only when none remain. For example, with Roll and Damage
    /// active, ToHoldGun(Roll) returns early. Resuming from anything but Reload with an empty clip
    /// asks the controller to reload.
    /// </summary>
    public void ToHoldGun(ExitHoldGunType nType)
    {
        if (m_sdzExitHoldGunTypes.Contains(nType))
            m_sdzExitHoldGunTypes.Remove(nType);

        if (m_sdzExitHoldGunTypes.Count > 0)
            return;

        if (nType != ExitHoldGunType.Reload && m_pWeaponSystem.currentWeapon.clipSize == 0)
        {
            m_pPartner.m_pPartnerCtrl.WeaponReload(this);
        }
    }

    /// <summary>
    /// Adds the reason and always breaks shooting. A reload in progress is also broken for every
    /// reason except Reload and JiFei; only Roll passes false to that call.
    /// </summary>
    public void ExitHoldGun(ExitHoldGunType nType)
    {
        if (m_sdzExitHoldGunTypes.Contains(nType) == false)
            m_sdzExitHoldGunTypes.Add(nType);

        if (m_sdzExitHoldGunTypes.Count == 0)
            return;
        
        m_pPartner.m_pPartnerCtrl.BreakWeaponShoot();        
        if (nType != ExitHoldGunType.Reload && nType != ExitHoldGunType.JiFei)
        {
            m_pPartner.m_pPartnerCtrl.BreakWeaponReload(nType != ExitHoldGunType.Roll);
        }
    }

    /// <summary>
    /// Any negative code from CanReload is logged and aborts; otherwise the reload starts and the
    /// fire state is cleared.
    /// </summary>
    public void Reload()
    {
        int nReloadRet = CanReload();
        if ( nReloadRet < 0)
        {
            Fun.YJLog($"OnReload {this.m_pPartner.name} nReloadRet = {nReloadRet}");
            return;
        }
        m_pWeaponSystem.ReloadStart();
        m_bFireState = false;
    }

    public bool m_bUnUseWeapon = false;

    /// <summary>
    /// Checks in order: firing state -1, action blocked -2, weapon unused -3, nothing to reload -6,
    /// grenade -7, firing with rounds left -9, already reloading -10, partner cannot reload -11.
    /// Returns 1 when all checks pass.
    /// </summary>
    int CanReload()
    {
        if (m_bFireState)
            return -1;
        int nValue = m_pPartner.CanAction(FightAction.WEAPON_RELOAD);
        if (nValue != 0)
        {
            return -2;
        }
        
        if( m_bUnUseWeapon )
            return -3;
        if( m_pWeaponSystem.GetNeedReloadClip() == 0 )
            return -6;
        
        //投掷物判断填充弹夹需要检查
        if (m_pWeaponSystem.currentWeapon.weaponData.m_nWeaponType == Weapon_Type.Grenade ) 
            return -7;
        
        if (m_pWeaponSystem.firing && m_pWeaponSystem.GetRemainClip() > 0)
            return -9;  //注意，低弹量会误触发装弹
        if (m_pWeaponSystem.reloading)
        {
            return -10;
        }
        if (!m_pPartner.CanReload)
            return -11;
        return 1;
    }

    /// <summary>
    /// One shot of the weapon in hand, from the player's fire command; the weapon system keeps the clip
    /// and starts a reload when it runs dry.
    /// </summary>
    public bool Fire()
    {
        if (m_bUnUseWeapon || m_curUseWeapon == null)
            return false;
        return m_pWeaponSystem.Fire();
    }

    /// <summary>
    /// Forwards the stop only while a reload is running.
    /// </summary>
    public void ReloadStop()
    {
        if (m_pWeaponSystem.reloading == false)
            return;
        
        m_pWeaponSystem.ReloadStop();
    }
    
    /// <summary>
    /// Clearing the Reload reason never triggers a new reload, because ToHoldGun skips its reload
    /// request for that reason.
    /// </summary>
    public void OnReloadEnd()
    {    
        ToHoldGun(ExitHoldGunType.Reload);
        SynEventHandler.ExecuteEvent(m_pPartner.m_pData, "ReloadStop");
    }

    public void OnFireStop()
    {
        if (m_nShootState == ShootState.None)
            return;

        m_nShootState = ShootState.None;
    }

    public void ReloadStop(bool bStopType)
    {
    }
    

    float m_fLastFireTime = 0;
    bool m_isShootAinCurFrame = false;
    public void Aim()
    {
        if (m_pPartner.m_pPartnerCtrl.nAimType == 1)
        {
            
        }
    }

    public void ExitAim()
    {
    }

    /// <summary>
    /// Returns 1 when no weapon is loaded.
    /// </summary>
    public float GetFireRate()
    {
        if (m_pWeaponSystem == null || m_pWeaponSystem.currentWeapon == null)
            return 1;
        return m_pWeaponSystem.currentWeapon.GetFireRate();
    }

    /// <summary>
    /// Converts milliseconds to seconds: 2500 becomes 2.5.
    /// </summary>
    public float GetReloadTime()
    {
        return m_pWeaponSystem.GetReloadTime() * 0.001f;
    }

    public int Get_CurrWeaponRemainClip()
    {
        return m_pWeaponSystem.GetRemainClip();
    }
    
    public int GetMaxWeaponRemainClip()
    {
        return m_pWeaponSystem.GetRemainClipMax();
    }

    public bool GetReloadState()
    {
        return m_pWeaponSystem.reloading;
    }

    /// <summary>
    /// Fill animation time in seconds, or 1 when there is no weapon entry.
    /// </summary>
    public float GetWeaponReloadAniTime()
    {
        var pWpDbEntry = m_pWeaponSystem.GetCurrentWeaponXml();
        if (pWpDbEntry == null)
            return 1f;
        return pWpDbEntry.m_nFillcartridgeAinTime * 0.001f;
    }

    public JalveDex.Weapon CurWeapon { get; private set; }

    /// <summary>
    /// Shoot phases; only None counts as idle for bNowFire.
    /// </summary>
    private enum ShootState
    {
        None,   //空闲 可开枪射击
        Ready,  //准备射击  已开枪
        Shoot,  //已射击
        End
    }

    public enum ShootInput
    {
        On,
        Off
    }

    public bool m_bFireState;

    /// <summary>
    /// Ignores weapons created for an earlier CurWeaponData by comparing references. It then
    /// attaches the weapon, puts its object on layer 10, and adds a WeaponAnimCtl only when the
    /// model has an Animator.
    /// </summary>
    public void WeaponCreateOk(JalveDex.Weapon weapon)
    {
        if (weapon.m_WeaponData != CurWeaponData)
            return;

        CurWeapon = weapon;
        m_pPartner.SetGunGuaDian(weapon.m_pWeaponNode);

        UseWeapon(m_pPartner.GetWeaponTypeIndex(weapon.m_WeaponData.m_pWeaponCfg.m_nWeaponType));
        Fun.ChangeObjectLayerByObject(CurWeapon.gameObject, 10);

        Animator animator1 = weapon.GetComponent<Animator>();
        if (animator1 != null)
        {
            m_weaponAnimCtl = weapon.gameObject.GetOrAddComponent<WeaponAnimCtl>();
            m_weaponAnimCtl.Init(animator1);
        }
        else
        {
            m_weaponAnimCtl = null;
        }
    }

    /// <summary>
    /// Snaps the weapon onto its attach node with zero local position and rotation and unit scale,
    /// then shows it.
    /// </summary>
    void UseWeapon(int weaponTypeIndex)
    {
        if (CurWeapon == null)
            return;

        CurWeapon.transform.localPosition = Vector3.zero;
        CurWeapon.transform.localEulerAngles = Vector3.zero;
        CurWeapon.transform.localScale = Vector3.one;
        CurWeapon.gameObject.SetActive(true);
    }
}
