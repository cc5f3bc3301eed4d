using System.Collections.Generic;
using JalveDex;
using UnityEngine;

namespace TrueSync
{
    /// <summary>
    /// The weapon system of one character: the weapon in hand, its clip, firing through the weapon's
    /// launcher and reloading on the room timer. Every clip change is copied to the weapon item and to
    /// the slot synced to the client.
    /// </summary>
    public class PlayerWeapon
    {
        public Character owner;
        public WeaponItemData m_curUseWeapon;
        public SyncWeaponData syncWeaponData;
        public WeaponObj currentWeapon;
        public bool reloading;
        public bool firing;
        public TargetableObj m_pAutoLockTarget;
        public int m_nAutoLockLockPart;

        WeaponManager m_pManager;
        int m_nFireCount;
        long m_nReloadTaskId;
        readonly Dictionary<int, WeaponObj> m_szWeapons = new Dictionary<int, WeaponObj>();

        public PlayerWeapon(Character owner)
        {
            this.owner = owner;
        }

        public void SetManager(WeaponManager manager)
        {
            m_pManager = manager;
        }

        /// <summary>Puts the weapon of this row in hand; ChooseWeapon readies it to fire.</summary>
        public WeaponObj AddWeapon(DRCPNWeapon weaponXml, object extData)
        {
            if (!m_szWeapons.TryGetValue(weaponXml.m_nWeaponId, out var weapon))
            {
                weapon = new WeaponObj(this, weaponXml);
                m_szWeapons.Add(weaponXml.m_nWeaponId, weapon);
            }
            currentWeapon = weapon;
            m_nFireCount = 0;
            return weapon;
        }

        public void SetWeaponData(WeaponItemData itemData)
        {
            m_curUseWeapon = itemData;
            syncWeaponData = null;
            if (owner is Partner partner && partner.partnerNetworkEntityUp != null && partner.m_pData != null)
                syncWeaponData = partner.partnerNetworkEntityUp.GetWeaponSyncDataByPos(partner.m_pData.GetWeaponPosition(itemData));
        }

        /// <summary>Readies the weapon in hand to fire for the weapon item it now holds.</summary>
        public void ChooseWeapon()
        {
            currentWeapon?.launcher.InitData(m_curUseWeapon?.m_nUniqueID ?? 0);
        }

        public void SetClip(int clip, bool sync)
        {
            if (currentWeapon == null)
                return;
            currentWeapon.clipSize = clip;
            if (sync)
                SyncClip();
        }

        void SyncClip()
        {
            int clip = currentWeapon.clipSize;
            m_curUseWeapon?.SetLeftClips(clip);
            if (syncWeaponData != null)
                syncWeaponData.m_clipSize = clip;
        }

        public int GetCurWeaponClip() => currentWeapon?.clipSize ?? 0;

        public int GetRemainClip() => currentWeapon?.clipSize ?? 0;

        public int GetRemainClipMax() => currentWeapon?.GetRemainClipMax() ?? 0;

        public int GetNeedReloadClip() => currentWeapon == null ? 0 : Mathf.Max(0, GetRemainClipMax() - currentWeapon.clipSize);

        public DRCPNWeapon GetCurrentWeaponXml() => currentWeapon?.weaponXml;

        /// <summary>Reload time in milliseconds.</summary>
        public int GetReloadTime() => currentWeapon?.weaponXml.m_nReloadTime ?? 0;

        public bool IsAutoLocked() => m_pAutoLockTarget != null;

        public Vector3 GetModelGunPos() => owner.transform.position;

        /// <summary>
        /// One shot: takes a round, fires through the launcher and syncs the clip; an empty clip asks
        /// the manager to reload. Refused while reloading or with no round left.
        /// </summary>
        public bool Fire()
        {
            if (currentWeapon == null || reloading || currentWeapon.clipSize <= 0)
                return false;

            firing = true;
            currentWeapon.clipSize--;
            m_nFireCount++;
            SyncClip();
            currentWeapon.launcher.ClientShoot(m_nFireCount);
            firing = false;

            if (currentWeapon.clipSize <= 0)
                m_pManager?.Reload();
            return true;
        }

        public void ReloadStart()
        {
            if (currentWeapon == null || reloading)
                return;
            reloading = true;
            var timer = owner?.m_GamePlay?.m_timer;
            if (timer == null)
                OnReloadFinish();
            else
                m_nReloadTaskId = timer.DelayMilliseconds(GetReloadTime(), OnReloadFinish);
        }

        void OnReloadFinish()
        {
            if (!reloading)
                return;
            reloading = false;
            m_nReloadTaskId = 0;
            currentWeapon.clipSize = GetRemainClipMax();
            m_nFireCount = 0;
            currentWeapon.launcher.Reload();
            SyncClip();
            m_pManager?.OnReloadEnd();
        }

        public void ReloadStop()
        {
            BreakReload();
        }

        public void BreakReload()
        {
            if (!reloading)
                return;
            reloading = false;
            if (m_nReloadTaskId != 0)
                owner?.m_GamePlay?.m_timer?.Cancel(ref m_nReloadTaskId);
        }
    }
}
