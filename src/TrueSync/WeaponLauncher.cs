/*
 * Runs the server-side firing of one weapon. The constructor stores the owning weapon object.
 * InitData must run before any shot, because it builds the bullet parameter block that DoSkill,
 * GetShootSpeedPer and the base class read through GetBulletParm. ClientShoot first consumes any
 * action queued on the owner's next-shot data and casts it, then stores the caller's fire count
 * and casts the shoot skill when that count is a multiple of the limit. The overrides add weapon
 * and character attributes to the base class's penetration, extra and speed values, and Reload
 * zeroes the count that drives the casting cadence.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameLogic;
using TrueSync;
using JalveDex;
using Object = UnityEngine.Object;

namespace TrueSync
{
    /// <summary>
    /// 武器发射器（服务端专用的武器实现）
    /// 继承自 BaseLauncher，负责武器发射逻辑的服务端计算
    /// 包括子弹参数初始化、射击动作执行、技能释放、自动锁定等服务端业务逻辑
    /// </summary>
    [Serializable]
    public class WeaponLauncher : BaseLauncher
    {
        /// <summary>
        /// 武器对象引用
        /// 持有武器对象引用，用于获取武器属性和配置
        /// </summary>
        [NonSerialized] private WeaponObj m_parent = null;
        
        /// <summary>
        /// 构造函数
        /// 初始化武器发射器，创建武器子弹实例
        /// </summary>
        /// <param name="nLauncherID">发射器ID</param>
        /// <param name="parent">武器对象</param>
        public WeaponLauncher(int nLauncherID, WeaponObj parent) : base(nLauncherID, new WeaponBullet())
        {
            // Every method dereferences m_parent, so the launcher must be built here with a
            // non-null weapon; the field is excluded from serialization.
            m_parent = parent;
        }

        /// <summary>
        /// 初始化武器发射器数据
        /// 初始化子弹参数，设置武器唯一ID
        /// </summary>
        /// <param name="nUniqueID">武器唯一ID</param>
        public void InitData(int nUniqueID)
        {
            // 初始化子弹参数
            InitBulletParm();
            // 设置武器唯一ID
            GetBulletParm<WeaponBullet.WeaponBulletParm>().uniqueID = nUniqueID;
        }
        
        /// <summary>
        /// 初始化子弹参数
        /// 创建子弹参数对象，设置拥有者、伤害层、属性、武器对象、射程等信息
        /// </summary>
        private void InitBulletParm()
        {
            // A fresh block replaces any earlier one, and uniqueID is only filled in afterwards by
            // InitData. For maxFlyDis, if the initial value is 5 and the weapon's fly range is 12,
            // the result is 12; a fly range below the initial value leaves it unchanged.
            var pram = new WeaponBullet.WeaponBulletParm
            {
                // 设置拥有者为武器系统的拥有者
                owner = m_parent.weaponSystem.owner,
                // 设置伤害层
                damageLayer = m_parent.damageLayer,
                // 创建子弹属性对象
                attr = new BulletAttr(),
                // 设置武器对象
                weaponObj = m_parent,
                // 设置最大射程
                rangeMax = m_parent.GetShootRangeMax(),
                // 设置发射次数限制
                fireCountLimit = m_parent.weaponData.fireCountLimit,
                // 设置射击技能
                fireSkill = m_parent.weaponData.shootSkill,
            };
            // 设置最大飞行距离（取当前值与武器最大飞行射程的较大值）
            pram.maxFlyDis = Mathf.Max(pram.maxFlyDis, m_parent.GetShootFlyRangeMax());
            // 设置子弹参数
            SetBulletPram(pram);
        }
        
        /// <summary>
        /// 客户端射击逻辑（服务端计算）
        /// 执行射击前的准备工作：角色动作处理、发射次数更新、技能执行
        /// </summary>
        /// <param name="fireCount">发射次数</param>
        public void ClientShoot(int fireCount)
        {
            // The as cast yields null when the owner's data is not a CharacterData.
            // DoNextShootAction then only logs, but the fire count is still stored and DoSkill
            // still runs.
            var characterData = m_parent.weaponSystem.owner.m_TargetableObjectData as CharacterData;
            // 处理下一次射击的动作数据
            DoNextShootAction(characterData);
            // 设置发射次数
            this.fireCount = fireCount;
            // 执行技能
            DoSkill();
        }
        
        /// <summary>
        /// 执行下一次射击的动作
        /// 根据角色的动作数据执行对应的技能（如换弹、切换武器等）
        /// </summary>
        /// <param name="data">角色数据</param>
        private void DoNextShootAction(CharacterData data)
        {
            // 检查角色数据是否为空
            if (data == null)
            {
                GHGameKit.GHLog.Error($"WeaponLauncher.DoNextShootAction failed: data is null. weaponId={m_parent?.weaponData?.m_nWeaponId}");
                return;
            }
            
            // 获取下一次射击数据
            var pNextShootData = data.m_pNextShootData;
            // 获取动作类型
            var nAction = pNextShootData.m_pTempAttrData.m_szState[TempAttrData.m_Index_DoAction];
            // 如果动作类型有效
            if (nAction > 0)
            {
                // 获取当前使用的武器ID
                var nWeapon = m_parent.weaponSystem.m_curUseWeapon?.m_nUniqueID ?? 0;
                // 获取角色的所有技能ID
                var skillMap = data.GetAllSkillID();
                // 如果当前角色拥有该技能
                if (nWeapon > 0 && skillMap.ContainsKey((SkillKey)nAction))
                {
                    // 删除额外技能（清除之前可能存在的技能）
                    data.OnDeleteExtraSkill(new List<int>(){nAction}, 0, SkillFromType.BUFF, 0);
                }
                // 创建技能键
                var key     = new SkillKey(nAction, nWeapon);
                // 删除带有特定武器ID的技能
                if (skillMap.ContainsKey(key))
                {
                    // The earlier removal uses weapon id 0 and runs only while a weapon is in use.
                    // This one removes the copy keyed to the current weapon, so the add below does
                    // not stack a duplicate. When no weapon is in use, nWeapon is 0 and this check
                    // covers the weaponless copy instead.
                    data.OnDeleteExtraSkill(new List<int>(){nAction}, nWeapon, SkillFromType.BUFF, nWeapon);
                }
                // 准备额外参数（如果武器ID大于0）
                var extraParam = nWeapon <= 0 ? null : new RougeComParmData()
                {
                    m_mFormType = 1,
                    m_FromUiD   = nWeapon
                };

                // 添加额外技能
                data.OnAddExtraSkill(new List<int>(){nAction}, nWeapon, SkillFromType.BUFF, null, 0, 0, null, 0, extraParam);
                // 执行技能
                if (nWeapon > 0)
                {
                    // 创建行动参数（带武器ID）
                    SActionParam param = new SActionParam(ActionParamFromType.FightEvent)
                    {
                        m_pEventParamObj = new FightEventParamObj(data)
                        {
                            // 设置事件位置为发射器位置
                            m_pEventPos = GetLauncherPos(),
                            // 设置武器ID
                            m_nUniqueID = nWeapon
                        }
                    };
                    // 执行技能
                    m_parent.weaponSystem.owner.SkillDo(nAction, param);
                }
                else
                {
                    // 执行技能（不带参数）
                    m_parent.weaponSystem.owner.SkillDo(nAction);
                }
                // 清除射击时的动作数据
                pNextShootData.ClearDoActionOnFire();
            }
        }

        /// <summary>
        /// 执行射击技能
        /// 检查发射次数限制，如果满足条件则执行射击技能
        /// </summary>
        private void DoSkill()
        {
            // 获取武器子弹参数
            var parm = GetBulletParm<WeaponBullet.WeaponBulletParm>();
            // 如果子弹参数为空
            if (parm == null)
            {
                // A null block means no bullet parameters are available, so this shot casts no
                // skill; the fire count set by ClientShoot is kept.
                GHGameKit.GHLog.Error($"WeaponLauncher.DoSkill failed. weaponId={m_parent?.weaponData?.m_nWeaponId}, launcherId={launcherXml?.Id}");
                return;
            }
            // 检查发射次数限制
            // fireCountLimit不为0，且当前发射次数能被fireCountLimit整除
            if (parm.fireCountLimit != 0 && fireCount % parm.fireCountLimit == 0)
            {
                // 创建技能执行参数
                var param = new SActionParam(ActionParamFromType.FightEvent)
                {
                    m_pEventParamObj = new FightEventParamObj(parm.owner.m_TargetableObjectData)
                    {
                        // 设置事件位置为发射器位置
                        m_pEventPos = GetLauncherPos(),
                        // 设置武器ID
                        m_nUniqueID = parm.uniqueID
                    }
                };
                // Reached only when fireCount is a multiple of fireCountLimit. With a limit of 3,
                // counts 3, 6 and 9 cast and counts 4 and 5 do not. A count of 0 also passes,
                // because 0 % 3 is 0, and a limit of 0 disables casting entirely.
                var partner = parm.owner as Partner;
                // skillId stays 0 for any owner that is not a Partner, so the partner branch below
                // can never run with partner null.
                int skillId = 0;
                if (partner != null)
                {
                    JalveDex.WeaponData weaponXml = parm.weaponObj.weaponData;
                    // The partner's own shoot skill is looked up by the weapon's config Id and the
                    // unique id of the equipped weapon item.
                    skillId = partner.m_pData.GetShootSkill(weaponXml.Id, parm.weaponObj.weaponSystem.syncWeaponData.m_weaponItemData.m_nUniqueID);
                }
                if(skillId > 0)
                {
                    // A positive partner-specific skill takes priority over the weapon's
                    // configured fireSkill. A fireSkill of -1 means nothing is cast.
                    partner.m_pSkillCon.SkillDo(skillId, param);
                }
                else if(parm.fireSkill != -1)
                {
                    // 执行武器配置的射击技能
                    parm.owner.m_pSkillCon.SkillDo(parm.fireSkill, param);
                }
            }
        }

        /// <summary>
        /// 获取自动锁定位置
        /// 如果当前拥有自动锁定目标，返回目标部位的位置
        /// </summary>
        /// <returns>自动锁定位置，如果没有锁定则返回 null</returns>
        public Vector3? GetAutoLockPos()
        {
            // Stays null when there is no owner or auto-lock is inactive, so callers must handle
            // the no-target case.
            Vector3? lockPos = null;
            // 获取武器系统的拥有者
            var owner = m_parent.weaponSystem.owner;
            // 如果拥有者不为空且自动锁定激活
            if (owner != null && owner.m_pPlayerWeapon.IsAutoLocked())
            {
                // Takes the position of the locked body part on the auto-lock target as chosen by
                // the owner's player weapon.
                lockPos = Fun.GetTargetPartPos(owner.m_pPlayerWeapon.m_pAutoLockTarget
                    , owner.m_pPlayerWeapon.m_nAutoLockLockPart);
            }
            return lockPos;
        }
        
        /// <summary>
        /// 获取子弹穿透参数（重写）
        /// 在基类参数基础上增加穿透次数属性
        /// </summary>
        /// <returns>穿透参数</returns>
        protected override BulletAddParm GetBulletBreak()
        {
            // The base count is kept and weapon attribute 851 is added on top.
            var parm = base.GetBulletBreak();
            // The cast truncates: an attribute value of 2.7 adds 2.
            parm.count += (int)m_parent.GetWeaponAttr(851);
            return parm;
        }
        
        /// <summary>
        /// 获取子弹额外参数（重写）
        /// 在基类参数基础上增加额外伤害属性
        /// </summary>
        /// <returns>额外参数</returns>
        protected override BulletExtraParm GetBulletExtra()
        {
            var par = base.GetBulletExtra();
            // Attributes 880 and 881 are each truncated to int and added to the base rate and
            // count, so existing base values are not overwritten.
            var extraRate = (int)m_parent.GetWeaponAttr(880);
            par.extraRate += extraRate;
            var extraCount = (int)m_parent.GetWeaponAttr(881);
            par.extraCount += extraCount;
            return par;
        }
        
        /// <summary>
        /// 获取武器射击速度百分比（重写）
        /// 在基类速度基础上增加速度属性
        /// </summary>
        /// <returns>速度百分比</returns>
        protected override float GetShootSpeedPer()
        {
            // uniqueID here is the value InitData stored; it selects which temporary attribute
            // values apply.
            var parm = GetBulletParm<WeaponBullet.WeaponBulletParm>();
            // Without an attribute set on the owner, the base speed is returned unscaled.
            if (parm.owner.m_TargetableObjectData.m_pAttr != null)
            {
                var characterData = parm.owner.m_TargetableObjectData;
                var speedId = parm.uniqueID;
                // Attribute 1013 is applied in units of 1/10000. For example, a base of 1.0 with
                // 2500 gives 1.0 × 12500 / 10000 = 1.25, and −10000 gives 0. Adding 10000L keeps
                // the sum in long before the float division.
                return base.GetShootSpeedPer() * (10000L + characterData.GetAttrValueWithTemp(1013, speedId)) / 10000f;
            }
            
            return base.GetShootSpeedPer();
        }

        /// <summary>
        /// 重置发射次数
        /// 重置发射次数
        /// </summary>
        public void Reload()
        {
            // ClientShoot overwrites fireCount with the caller's value on each shot, so this zero
            // stands until the next one.
            fireCount = 0;
        }
    }
}
