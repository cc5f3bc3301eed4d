//+------------------------------------------------------+
//|
//|	此文件为表格自动导出，请不要手动修改
//|
//+------------------------------------------------------+

using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Deserializater = Newtonsoft.Json.JsonSerializer;
using Formatting = Newtonsoft.Json.Formatting;
using GHGameKit;
using Random = UnityEngine.Random;

namespace JalveDex
{
/// <summary>
/// Rows are keyed by m_nBagUITabID in m_szDict. After each parse they are also indexed by
/// m_nEquipType.
/// </summary>
[Serializable]
public class DRCPNBagUIEquipTabCfg : BasicCfg
{
    /// <summary>
    /// Maps an equipment slot type to a single tab row, and the first row seen for a type keeps the
    /// slot.
    /// </summary>
    public static Dictionary<Equip_Pos_Type,DRCPNBagUIEquipTabCfg> m_szDictByEquipType = new Dictionary<Equip_Pos_Type, DRCPNBagUIEquipTabCfg>();
    public override int Id
    {
        get
        {
            return m_nBagUIEquipTabID;
        }
        
    }

    public int m_nBagUIEquipTabID = 0;	// 无
    public string m_sBtnImg = string.Empty;	// 无
    /// <summary>
    /// The path is derived after loading rather than read from the table. For m_sBtnImg "weapon" it
    /// becomes Assets/Artwork/DynamicTex/Bag/weapon.png.
    /// </summary>
    public string m_sBtnImgPath;
    public Equip_Pos_Type m_nEquipType;

    public static Dictionary<int,DRCPNBagUIEquipTabCfg> m_szDict = new Dictionary<int, DRCPNBagUIEquipTabCfg>();
    /// <summary>
    /// Replaces the static table with the rows from json, then builds the image paths and the
    /// equip-type index. It returns true in every case.
    /// </summary>
    public override bool ParseDataRow(string json)
    {
        m_szDict = JsonU.LoadU<int, DRCPNBagUIEquipTabCfg>(json);
        OnAfterDeserialize();
        return true;
    }

    /// <summary>
    /// A missing id falls back to the row with ID 1000, then to null. GetConfig below does no
    /// fallback.
    /// </summary>
    public static DRCPNBagUIEquipTabCfg GetCfgData(int id)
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

    public static DRCPNBagUIEquipTabCfg GetConfig(int id)
    {
        if(m_szDict.TryGetValue(id,out var itemCfg))
        {
            return itemCfg;
        }
        return null;
    }

    private void OnAfterDeserialize()
    {
        foreach (var curCfg in m_szDict.Values)
        {
            curCfg.m_sBtnImgPath = $"Assets/Artwork/DynamicTex/Bag/{curCfg.m_sBtnImg}.png";
            // A second row with the same equip type logs an error that carries that row's ID and
            // is left out of the index, while still keeping its image path.
            if (m_szDictByEquipType.ContainsKey(curCfg.m_nEquipType))
            {
                Fun.LNErr($"DRCPNBagUIEquipTabCfg 初始化失败，m_nEquipType 被复用：{curCfg.m_nBagUIEquipTabID}");
                continue;
            }
            m_szDictByEquipType.Add(curCfg.m_nEquipType, curCfg);
        }
    }

}
}
