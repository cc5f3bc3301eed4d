/*
 * Unity asset holding aim-assist number entries, one per game mode, created from the asset menu.
 */
using UnityEngine;
using System.Collections.Generic;
using JalveDex;

/// <summary>
/// 瞄准辅助数值配置表格
/// </summary>
 [CreateAssetMenu(menuName = "AimAssistDataCfg")]
public class AimAssistDataCfg_Control : ScriptableObject
{/// <summary>
/// 吸附数值
/// </summary>
    public List<CfgControlAimAssistNumData> szNumData;

    public AimAssistDataCfg_Control()
    {
     
        // Defaults hold two entries in this order: FAUnitMode, then OrchardWarMode.
        var pList = new List<CfgControlAimAssistNumData>();
        pList.Add(new CfgControlAimAssistNumData(GameMode.FAUnitMode));
        pList.Add(new CfgControlAimAssistNumData(GameMode.OrchardWarMode));
        szNumData = pList;
    }

}
