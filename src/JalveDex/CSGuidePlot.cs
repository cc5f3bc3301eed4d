/*
 * Defines the serializable data records for the steps of a guide or plot sequence, with one class
 * per kind of step: background, tip and slide text, UI pointer, delay, cutscene and opening a UI.
 * Each subclass adds only its own fields to a shared base that carries the step id, a platform
 * state and whether the following step runs at once. The UI pointer record can also fetch
 * interface guide rows from the static table held by DRCPNInterfaceBoot, and it logs an error when
 * an id is absent.
 */
using UnityEngine;
using System;

namespace JalveDex
{
    /// <summary>
    /// Base record holding the fields shared by every step kind.
    /// </summary>
    [Serializable]
    public class GuidePlotActionDataBase
    {
        /// <summary>
        /// 动作Id
        /// </summary>
        public int m_nId;

        /// <summary>
        /// 快启状态(1=PC端, 0=pad端, 2=PC&Pad共用)
        /// </summary>
        public int m_nAniState = 0;

        /// <summary>
        /// 执行完本动作后，是否立即执行下一个动作
        /// </summary>
        public int m_nOverNoDealy = 0;
    }
    [Serializable]
    public class GuidePlotActionData_BackGround : GuidePlotActionDataBase
    {
        public string m_sBgImg = "";
        public int[] m_szControlSounds = null;
    }
    public class GuidePlotActionData_OpenPreformance : GuidePlotActionDataBase
    {
        public int m_nPerformance_ID = 0;
    }
    [Serializable]
    public class GuidePlotActionData_Clean : GuidePlotActionDataBase
    {
        public int[] m_szControlSounds = null;
    }
    [Serializable]
    public class GuidePlotActionData_Tips : GuidePlotActionDataBase
    {
        public string m_sIcon = "";
        public string m_sTitle = "";
        public string m_sContents = "";
        public int m_nPrintMs = 0;
        public int m_nToNext = 0;
        public int m_nWaitMs = 0;

        public int m_nSoundID = 0;
        public int[] m_szControlSounds = null;//废弃，请用m_nSoundID
    }

    [Serializable]
    public class GuidePlotActionData_PPT : GuidePlotActionDataBase
    {
        public string m_sTitle = "";
        public string m_sContents = "";
        public int m_nPrintMs = 0;
        public int m_nWaitMs = 0;
    }

    /// <summary>
    /// Record for a step that points at a UI control. The margin, end type and end parameters
    /// decide where the arrow sits and how the step finishes, and the int fields below act as
    /// switches using the codes given in their comments.
    /// </summary>
    [Serializable]
    public class GuidePlotActionData_UIGuide : GuidePlotActionDataBase
    {
        /// <summary>引导箭头显示位置</summary>
        public GuidePlotUIMargin m_eGuidePlotUIMargin;
        /// <summary>指引巡行结束类型</summary>
        public GuidePlotUIEndType m_eGuidePlotUIEndType;
        /// <summary>结束类型参数</summary>
        public int[] m_szGuidePlotEndParam;

        /// <summary>
        /// Looks the id up in the shared static DRCPNInterfaceBoot.m_szDict. A missing id leaves
        /// cfg null, so after the error is logged the caller still gets null and must check for it.
        /// </summary>
        public DRCPNInterfaceBoot GetConfigData(int cfgId)
        {
            DRCPNInterfaceBoot cfg;
            DRCPNInterfaceBoot.m_szDict.TryGetValue(cfgId, out cfg);
            if (null == cfg)
            {
                Debug.LogError(string.Format("加载界面引导配表失败，配表ID={0}",cfgId));
            }
            return cfg;
        }
        /// <summary>
        /// Defaults to an empty array rather than null, as do the size and offset arrays below, so
        /// a row without these values reads as zero length.
        /// </summary>
        public int[] m_szInterfaceBootIds = Array.Empty<int>();
        public string m_sUIName = "";
        public string m_sControlName = "";
        public string m_sResponseName = "";
        public int[] m_szRectSize = new int[] { };
        public int[] m_szOffset = new int[] { };
        public string m_sContent = "";
        public string m_sIcon = "";
        /// <summary>
        /// 是否穿透-1不穿透，1穿透
        /// </summary>
        public int m_nIsThroughClick = 1;

        /// <summary>
        /// 是否出现遮罩，0不出现
        /// </summary>
        public int m_nIsHaveMask = 1;

        /// <summary>
        /// 被点击时延迟执行后续动作（毫秒）
        /// </summary>
        public int m_nWaitMs = 0;

        /// <summary>
        /// 是否有闪烁框，0不出现，1闪框，2手指点击动画，3手指点击动画无闪框，4闪框无手指动画
        /// </summary>
        public int m_nIsShowEffect = 1;

        /// <summary>
        /// 遮罩透明度
        /// </summary>
        public int m_nMaskAlpha = 80;

        /// <summary>
        /// 手指偏移位置
        /// </summary>
        public int m_nTipHandOffset = 0;
    }

    [Serializable]
    public class GuidePlotActionData_Delay : GuidePlotActionDataBase
    {
        public int m_nDelayMs = 0;//Ms为毫秒
    }

    [Serializable]
    public class GuidePlotActionData_CG : GuidePlotActionDataBase
    {
        public int m_nCgID = 0;
        public int[] m_szPartnerToCg = null;
    }

    [Serializable]
    public class GuidePlotActionData_OpenUI : GuidePlotActionDataBase
    {
        public string m_sOpenUIName = "";
    }
}
