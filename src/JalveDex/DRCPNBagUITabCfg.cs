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
/// Rows are keyed by m_nBagUITabID in the static m_szDict. Each row links a button label to a
/// BagPage (None by default) and to an int list in m_nType, which is empty by default.
/// </summary>
[Serializable]
public class DRCPNBagUITabCfg : BasicCfg
{
    public override int Id
    {
        get
        {
            return m_nBagUITabID;
        }
        
    }

    public int m_nBagUITabID = 0;	// 无
    public string m_sBtnStr = string.Empty;	// 无
    public BagPage m_nPageID = BagPage.None;	// 无
    public int[] m_nType = Array.Empty<int>();	// 无

    public static Dictionary<int,DRCPNBagUITabCfg> m_szDict = new Dictionary<int, DRCPNBagUITabCfg>();
    public static Dictionary<BagPage,DRCPNBagUITabCfg> m_szDictByPage = new Dictionary<BagPage, DRCPNBagUITabCfg>();
    public static Dictionary<BagPage, ItemType> dictByItemType = new Dictionary<BagPage, ItemType>();
    /// <summary>
    /// Every call replaces m_szDict wholesale from json for all instances, and the method returns
    /// true whatever the content.
    /// </summary>
    public override bool ParseDataRow(string json)
    {
        m_szDict = JsonU.LoadU<int, DRCPNBagUITabCfg>(json);
        OnAfterDeserialize();
        return true;
    }

    /// <summary>
    /// Lookup order: the requested id first, then the row with ID 1000, then null. For example, if
    /// id 7 is absent but 1000 exists, row 1000 is returned.
    /// </summary>
    public static DRCPNBagUITabCfg GetCfgData(int id)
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
    /// The strict lookup returns null for any id missing from the last parsed table.
    /// </summary>
    public static DRCPNBagUITabCfg GetConfig(int id)
    {
        if(m_szDict.TryGetValue(id,out var itemCfg))
        {
            return itemCfg;
        }
        return null;
    }

    private void OnAfterDeserialize()
    {
    }

}
}
