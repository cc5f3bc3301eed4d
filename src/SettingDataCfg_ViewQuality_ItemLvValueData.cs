using System.Collections.Generic;

/// <summary>
/// One row of SettingDataCfg_ViewQuality_ItemLvValue: the values of one view setting per quality level,
/// in szValue for num rows and in szValueList for numList rows.
/// </summary>
[System.Serializable]
public class SettingDataCfg_ViewQuality_ItemLvValueData
{
    public CfgViewSetNumType nSetType;
    public SettingDataCfg_ViewQuality_ItemLvValueType nValueType;
    public List<int> szValue;
    public List<string> szValueList;
}
