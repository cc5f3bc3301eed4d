/*
 * Wraps an EffectParam for one effect action. The read-only properties forward to params_ on every
 * access. Seven texture and shader strings are copied into fields that this object owns and may
 * change. The copy constructor takes the source's params_ and its current string fields, so string
 * overrides made on the source carry over to the copy.
 */
using ExcelConfig;
using UnityEngine;
using JalveDex;

namespace JalveDex
{
	public class EffectActionParam 
	{

		public EffectActionParam(EffectParam e)
		{
			// The strings are taken once here, and later changes to these fields do not write back
			// into params_.
			params_ = e;
			m_strTexPath = e.m_strTexPath;
			m_strChangeColor = e.m_strChangeColor;
			m_strChangeShaderTexBlend = e.m_strChangeShaderTexBlend;
			m_strChangeShaderTexTilling = e.m_strChangeShaderTexTilling;
			m_strChangeShaderTexScroll = e.m_strChangeShaderTexScroll;
			m_strChangeShaderHighLight = e.m_strChangeShaderHighLight;
			m_strChangeShaderFloat = e.m_strChangeShaderFloat;
		}

        public EffectActionParam(EffectActionParam e)
        {
            // Takes the source's params_, but the string fields get the source's current field
            // values rather than those in params_.
            params_ = e.params_;
            m_strTexPath = e.m_strTexPath;
            m_strChangeColor = e.m_strChangeColor;
            m_strChangeShaderTexBlend = e.m_strChangeShaderTexBlend;
            m_strChangeShaderTexTilling = e.m_strChangeShaderTexTilling;
            m_strChangeShaderTexScroll = e.m_strChangeShaderTexScroll;
            m_strChangeShaderHighLight = e.m_strChangeShaderHighLight;
            m_strChangeShaderFloat = e.m_strChangeShaderFloat;
        }

        /// <summary>
        /// Public and assignable, so replacing params_ immediately changes what every forwarding
        /// property below returns.
        /// </summary>
        public EffectParam params_;
		public float fPlayTime { get { return params_.fPlayTime; } }
		public float fLerpModelTime { get { return params_.fLerpModelTime; } }
		public string strModelName { get { return params_.strModelName; } }
		public int nModelLayer { get { return params_.nModelLayer; } }
		public bool bNeedDel { get { return params_.bNeedDel; } }
		public bool bPauseToothers { get { return params_.bPauseToothers; } }
		public bool bPause { get { return params_.bPause; } }
		public int nTriggerTarget { get { return params_.nTriggerTarget; } }
		public string strCfg { get { return params_.strCfg; } }
		public string strShowPlayer { get { return params_.strShowPlayer; } }
		public int nShowType { get { return params_.nShowType; } }
		public string strEntryName { get { return params_.strEntryName; } }
		public int nCollocation { get { return params_.nCollocation; } }
		public float fOffset { get { return params_.fOffset; } }
		public float fScale { get { return params_.fScale; } }
		public int nRecycleType { get { return params_.nRecycleType; } }
		public int nModelType { get { return params_.nModelType; } }
		public bool bShootPos { get { return params_.bShootPos; } }
		public int nSourceNpcKey { get { return params_.nSourceNpcKey; } }
		public string strEffectType { get { return params_.strEffectType; } }
        
        public string m_strTexPath;

	    public string m_strChangeColor;

		public string m_strChangeShaderTexBlend;

		public string m_strChangeShaderTexTilling;

		public string m_strChangeShaderTexScroll;

		public string m_strChangeShaderHighLight;

		public string m_strChangeShaderFloat;
	}
}
