namespace JalveDex.Buff
{
    /// <summary>
    /// Gives the target's next shot temporary attributes: the parameters are [attribute, value] pairs, added once
    /// per stack; the shot uses them up, so delete has nothing to take back.
    /// </summary>
    public class ChangeTempAttrBuff : BuffInfo
    {
        public override void OnBuffEffect()
        {
            int[] szParam = m_pData.m_szBuffParameters;
            int[] szAttr = new int[szParam.Length - szParam.Length % 2];
            for (int i = 0; i + 1 < szParam.Length; i += 2)
            {
                szAttr[i] = szParam[i];
                szAttr[i + 1] = (int)GetParamValue(i + 1);
            }
            if (szAttr.Length > 0) m_pTargetData.m_pAttr.AddTempAttrs(szAttr, bSetTempAttrEvent: true);
        }
    }
}
