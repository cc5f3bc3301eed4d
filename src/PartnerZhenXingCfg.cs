/*
 * Stores the tunables for the partner entrance mechanic as a Unity asset: entrance and camera
 * timings, camera follow distances, entrance positions, energy rules and entrance buffs. Array
 * fields are preallocated to the slot counts their headers expect, such as ten positions and three
 * partner times.
 */
using System;
using UnityEngine;

/// <summary>
/// 关卡机制-角色上阵相关配置
/// </summary>
[CreateAssetMenu(menuName = "PartnerZhenXingCfg")]
public class PartnerZhenXingCfg : ScriptableObject
{
    [Header("登场总时间(ms)")]
    public int nAIPartnerTotleTime;

    [Header("登场相机跟随距离(cm)")]
    public int nCameraFollowDcDis;

    [Header("登场相机俯角")]
    public float nCameraFollowDcRot;

    [Header("登场时相机旋转多久(ms)")]
    public int nCameraRotDuration;

    [Header("登场时相机总共移动多久(ms)")]
    public int nCameraMoveDuration;

    [Header("集火相机跟随距离(cm)")]
    public int nCameraFollowDis;

    [Header("相机跟随距离恢复耗时(ms)")]
    public int nCameraFollowDisRevertTime;

    [Header("登场位置列表（10个点）")]
    public Vector3[] szPos = new Vector3[10];

    [Header("AI伙伴登场时间数组(ms)")]
    public int[] nAIPartnerTime = new int[3];

    [Header("AI伙伴登场材质动画特效路径")]
    public string[] nPartnerAniPath = new string[3];

    [Header("相机、场景特效Id")]
    public int[] nDengChangEffectId = new int[2];

    [Header("默认能量值")]
    public int nEnergyNum = 100;

    [Header("默认能量值上限")]
    public int nEnergyMaxNum = 100;

    [Header("默认能量值恢复速度")]
    public int nEnergyAddSpeed = 5;

    [Header("登场时长(ms)")]
    public int nDCDuration = 10000;

    /// <summary>
    /// Valid values are 0 to 2; the float Range on this int field limits the inspector slider to
    /// that span.
    /// </summary>
    [Header("事件加能量的类型：0，不关注集火状态；1，仅集火；2，非集火")]
    [Range(0f, 2f)]
    public int nEventAddEnergyType = 0;

    [Header("受伤时，每百分之一最大生命值的伤害增加的能量")]
    public int nDamageEnergyRate = 1;

    /// <summary>
    /// Starts empty, so no SkillTarget source adds energy until IDs are entered.
    /// </summary>
    [Header("造成伤害时,集火能量增加的来源ID，SkillTarget表")]
    public int[] AddEnergyTargetIdList = new int[0];

    [Header("是否关闭主控处于集火时的移速修改")]
    public bool bCloseJHShow = false;

    [Header("登场添加的Buff")]
    public int[] nDengChangBuff = new int[] { 108, 109 };
}
