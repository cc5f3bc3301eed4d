/*
 * A Unity ScriptableObject asset holding per-level value tables for view-quality settings. Each
 * entry pairs a setting type with either plain integers in szValue or comma-separated integer
 * strings in szValueList, depending on nValueType. These initializers only supply the defaults for
 * a newly created asset; after that, the asset keeps whatever list is saved in the editor.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Adds an entry with this name to the editor's Create asset menu, so instances exist as asset
/// files.
/// </summary>
[CreateAssetMenu(menuName = "SettingDataCfg_ViewQuality_ItemLvValue")]
public class SettingDataCfg_ViewQuality_ItemLvValue : ScriptableObject
{
    /// <summary>
    /// List lengths differ: FPS has 3 values, while FBL and both string entries have 5. Some
    /// strings have uneven spaces, as in "10, 10 ".
    /// </summary>
    public List<SettingDataCfg_ViewQuality_ItemLvValueData> szList = new(){
        new SettingDataCfg_ViewQuality_ItemLvValueData
        {
            // Entries marked num fill only szValue, and entries marked numList fill only
            // szValueList.
            nSetType = CfgViewSetNumType.FPS,
            nValueType = SettingDataCfg_ViewQuality_ItemLvValueType.num,
            szValue = new List<int>{30,60,120}
        },
        new SettingDataCfg_ViewQuality_ItemLvValueData
        {
            nSetType = CfgViewSetNumType.FBL,
            nValueType = SettingDataCfg_ViewQuality_ItemLvValueType.num,
            szValue = new List<int>{480,600,720, 900, 1080 }
        },
        new SettingDataCfg_ViewQuality_ItemLvValueData
        {
            nSetType = CfgViewSetNumType.DamageTextCountLvl,
            nValueType = SettingDataCfg_ViewQuality_ItemLvValueType.numList,
            szValueList = new List<string>{ "5 , 5","10, 10 ","15, 15 ", "20, 20 ", "30, 25 "}
        },
         new SettingDataCfg_ViewQuality_ItemLvValueData
        {
            nSetType = CfgViewSetNumType.ParticleCountLvl,
            nValueType = SettingDataCfg_ViewQuality_ItemLvValueType.numList,
            szValueList = new List<string>{
            "0, 10, 8, 1, 5, 5, 10, 5, 5, 1, 12, 40, 10, 5, 5, 10, 4, 5, 2, 8, 5, 0",
            "0, 10, 8, 1, 5, 5, 10, 5, 5, 1, 12, 40, 10, 5, 5, 10, 4, 5, 2, 8, 5, 0",
            "0, 10, 8, 1, 5, 5, 10, 5, 5, 1, 12, 40, 10, 5, 5, 10, 4, 5, 2, 8, 5, 0",
            "0, 10, 8, 1, 5, 5, 10, 5, 5, 1, 12, 40, 10, 5, 5, 10, 4, 5, 2, 8, 5, 0",
            "0, 10, 8, 1, 5, 5, 10, 5, 5, 1, 12, 40, 10, 5, 5, 10, 4, 5, 2, 8, 5, 0"
            }
        },
    };
}
