//+------------------------------------------------------+
//|
//|	此文件为表格自动导出，请不要手动修改
//|
//+------------------------------------------------------+

using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using System.Linq;
using Deserializater = Newtonsoft.Json.JsonSerializer;
using Formatting = Newtonsoft.Json.Formatting;
using GHGameKit;
using Random = UnityEngine.Random;

namespace JalveDex
{
/// <summary>
/// Each row is one account level. Every row lives in the static m_szDict keyed by level ID, so
/// parsing on any instance replaces the table for all of them.
/// </summary>
[Serializable]
public class DRCPNAccountLvlCfg : BasicCfg
{
    /// <summary>
    /// Reads the same value as m_nLvlUpExp.
    /// </summary>
    public int ToNextExp => m_nLvlUpExp;
    public override int Id
    {
        get
        {
            return m_nId;
        }
        
    }

    public int m_nId = 0;	// 等级ID
    public int m_nMinExp = 0;	// 该等级最小经验值
    public int m_nLvlUpExp = 0;	// 需求经验值
    public int[] m_szRItems = Array.Empty<int>();	// 奖励物品列表
    public int m_nMaxPLvl = 0;	// 技能随等级升级的等级上限
    public int m_nEquipLvl = 10;	// 玩家开启装备词条的账号等级
    public string m_sStageNote = string.Empty;	// 阶段备注
    public int m_nStageStart = 0;	// 阶段准入等级
    public int[] m_szStageUnlockTask = Array.Empty<int>();	// 阶段解锁任务

    public static Dictionary<int,DRCPNAccountLvlCfg> m_szDict = new Dictionary<int, DRCPNAccountLvlCfg>();

    /// <summary>
    /// MaxLvl only grows, because OnAfterDeserialize raises it with Mathf.Max and nothing resets
    /// it. After several loads it holds the largest ID seen in any of them.
    /// </summary>
    public static int MaxLvl { get;private set; } = 0;
    /// <summary>
    /// Ignores this instance's own fields: it rebuilds the whole static table from json, recomputes
    /// MaxLvl, and returns true in every case.
    /// </summary>
    public override bool ParseDataRow(string json)
    {
        m_szDict = JsonU.LoadU<int, DRCPNAccountLvlCfg>(json);
        OnAfterDeserialize();
        return true;
    }

    /// <summary>
    /// A missing id falls back to the row with ID 1000, and the method returns null only if that
    /// row is also absent. With levels 1 to 50 loaded, GetCfgData(99) returns row 1000 if it
    /// exists.
    /// </summary>
    public static DRCPNAccountLvlCfg GetCfgData(int id)
    {
        if(m_szDict.TryGetValue(id,out var itemCfg))
        {
            return itemCfg;
        }
        else if(m_szDict.TryGetValue(1000,out itemCfg))
        {
            return itemCfg;
        }
        return null;
    }

    /// <summary>
    /// Unlike GetCfgData, it has no fallback, so a missing id returns null.
    /// </summary>
    public static DRCPNAccountLvlCfg GetConfig(int id)
    {
        if(m_szDict.TryGetValue(id,out var itemCfg))
        {
            return itemCfg;
        }
        return null;
    }

    private void OnAfterDeserialize()
    {
        foreach (var keyValuePair in m_szDict)
        {
            MaxLvl = Mathf.Max(MaxLvl, keyValuePair.Value.m_nId);
        }
    }

}
}
