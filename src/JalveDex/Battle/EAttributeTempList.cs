/// <summary>
/// Temporary attributes (AttrData.GetTempAttrValue) that repeat a skill's effect: how many times a bomb goes off
/// and the ms between two.
/// </summary>
public enum EAttributeTempList
{
    ExtraSkillCntRaw = 300,
    ExtraSkillCntInterval = 301,
}
