/*
 * One row of effect-action settings, stored as plain public fields with no behaviour: the model to
 * play and for how long, where it is placed, how it is shown and recycled, and string-encoded
 * material and shader changes. Nothing here checks or parses a value, so each field means whatever
 * the code that reads it decides.
 */
namespace ExcelConfig
{
    /// <summary>
    /// 特效行为参数（表里的一行）：播放的模型、时长、挂点和材质改动
    /// </summary>
    public class EffectParam
    {
        public float fPlayTime;
        public float fLerpModelTime;
        public string strModelName;
        public int nModelLayer;
        public bool bNeedDel;
        public bool bPauseToothers;
        public bool bPause;
        public int nTriggerTarget;
        public string strCfg;
        public string strShowPlayer;
        public int nShowType;
        public string strEntryName;
        public int nCollocation;
        public float fOffset;
        public float fScale;
        public int nRecycleType;
        public int nModelType;
        public bool bShootPos;
        public int nSourceNpcKey;
        public string strEffectType;
        /// <summary>
        /// The m_-prefixed strings carry texture, colour and shader changes as raw text, and their
        /// format is set wherever they are read.
        /// </summary>
        public string m_strTexPath;
        public string m_strChangeColor;
        public string m_strChangeShaderTexBlend;
        public string m_strChangeShaderTexTilling;
        public string m_strChangeShaderTexScroll;
        public string m_strChangeShaderHighLight;
        public string m_strChangeShaderFloat;
    }
}
