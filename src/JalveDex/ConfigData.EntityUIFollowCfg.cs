/*
 * Stores placement offsets for UI that follows world entities, such as health bars, countdowns,
 * status icons and discovery prompts. Per the headers, each kind has a Vector3 offset in world
 * space and a single float offset in UI space.
 */
using UnityEngine;

namespace JalveDex
{
    [CreateAssetMenu(menuName = "EntityUIFollowCfg")]
    public class EntityUIFollowCfg : ScriptableObject
    {
        /// <summary>
        /// Every offset defaults to zero, so a freshly created asset adds no shift until values are
        /// set in the inspector. m_fJingJieFightOffset, at 30, is the only nonzero default.
        /// </summary>
        [Header("伙伴血条UI：世界坐标偏移")] 
        public Vector3 m_pPartnerInfoWorldOffSet = new Vector3();

        [Header("伙伴血条UI：UI坐标偏移")] 
        public float m_fPartnerInfoUIOffSet = 0;

        [Header("建筑血条UI：世界坐标偏移")]
        public Vector3 m_pBuildInfoWorldOffSet = new Vector3();

        [Header("建筑血条UI：UI坐标偏移")] 
        public float m_fBuildInfoUIOffSet = 0;
        
        [Header("怪血条UI：世界坐标偏移")] 
        public Vector3 m_pMonsterInfoWorldOffSet = new Vector3();

        [Header("怪血条UI：UI坐标偏移")] 
        public float m_fMonsterInfoUIOffSet = 0;
        
        [Header("倒计时UI：世界坐标偏移")]
        public Vector3 m_pDaojishiWorldOffSet = new Vector3();

        [Header("倒计时UI：UI坐标偏移")] 
        public float m_fDaojishiUIOffSet = 0;
        
        [Header("掉落箱子状态UI：世界坐标偏移")]
        public Vector3 m_pBoxStateWorldOffSet = new Vector3();

        [Header("掉落箱子状态UI：UI坐标偏移")] 
        public float m_fBoxStateUIOffSet = 0;
        
        [Header("建筑AI及标记状态UI：世界坐标偏移")]
        public Vector3 m_pBuildStateWorldOffSet = new Vector3();

        [Header("建筑AI及标记状态UI：UI坐标偏移")] 
        public float m_fBuildStateUIOffSet = 0;
        
        [Header("怪AI及标记状态UI：世界坐标偏移")]
        public Vector3 m_pMonsterStateWorldOffSet = new Vector3();

        [Header("怪AI及标记状态UI：UI坐标偏移")] 
        public float m_fMonsterStateUIOffSet = 0;
        
        [Header("防爆护盾状态UI：世界坐标偏移")]
        public Vector3 m_pFBHDStateWorldOffSet = new Vector3();

        [Header("防爆护盾状态UI：UI坐标偏移")] 
        public float m_fFBHDStateUIOffSet = 0;

        [Header("呼叫传递图标UI：世界坐标偏移")]
        public Vector3 m_pTransmitStateWorldOffSet = new Vector3();

        [Header("呼叫传递图标UI：UI坐标偏移")] 
        public float m_fTransmitStateUIOffSet = 0;

        [Header("发现提示：世界坐标偏移")]
        public Vector3 m_pFaxianWorldOffSet = new Vector3();

        [Header("发现提示：UI坐标偏移")] 
        public float m_fFaxianUIOffSet = 0;

        
        /// <summary>
        /// This is a single UI-space value with no world-space partner, unlike the other kinds.
        /// </summary>
        [Header("警告/战斗图标偏移")] 
        public float m_fJingJieFightOffset = 30;

        
        [Header("展示用伙伴Title：世界坐标偏移")]
        public Vector3 m_pIdlePartnerWorldOffSet = new Vector3();

        [Header("展示用伙伴Title：UI坐标偏移")] 
        public float m_fIdlePartnerUIOffSet = 0;
    }
}
