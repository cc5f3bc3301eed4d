/*
 * Defines two config row types that each load a whole JSON table into a static dictionary keyed by
 * int, and look rows up by id. A table load goes through ParseDataRow, which replaces that class's
 * shared dictionary. After a load, boot rows also get a button name derived from their path.
 * GetCfgData falls back to the row with key 1000 when the id is missing, while GetConfig returns
 * null.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GHGameKit;
using Newtonsoft.Json;

namespace JalveDex
{
    [Serializable]
    public class DRCPNInterfaceBoot: BasicCfg
    {
        public enum ShapeType
        {
            Box = 1,
            Ring
        }

        /// <summary>
        /// Filled only by OnAfterDeserialize with the last '/' segment of m_sResponseBtnPath, for
        /// example "Root/Panel/BtnOk" gives "BtnOk". It stays "" when the path is null or empty.
        /// </summary>
        public string m_sResponseName = "";
        public int[] m_szRectSizeClick = null;	    
        public int[] m_szOffsetClick = new int[2]; 
        /// <summary>
        /// Casts m_shape directly; a stored value other than 1 or 2 still yields an unnamed
        /// ShapeType value instead of an error.
        /// </summary>
        public ShapeType shapeType {
            get {
                return (ShapeType)m_shape;
            }
        }
        /// <summary>
        /// True only when m_sControlName is neither null nor empty.
        /// </summary>
        public bool IsShowSelect() {
            return !string.IsNullOrEmpty(m_sControlName);
        }


        public int m_nBootId=0;
	    public string m_sUIName=string.Empty;		    
	    public string m_sResponseBtnPath=string.Empty;	     
	    public int m_nClickAnyWhereEnd=0;		     
	    public string m_sControlName=string.Empty;		    
	    public int m_nGuideListNumber=-1;	
        public int m_shape=(int)ShapeType.Box;
	    public int[] m_szVerticalRectSize=new int[]{};	    
	    public int[] m_szVerticalOffset=new int[]{};	    
	    public int[] m_szVerticalTipHandOffset=new int[]{};	    
	    public int[] m_szHorizontalRectSize=new int[]{};	    
	    public int[] m_szHorizontalOffset=new int[]{};	    
	    public int[] m_szHorizontalTipHandOffset=new int[]{};	    
	    public int m_CheckSceenLeft=0;		    
	    public int m_nUseSamllDialogue=0;		    
	    public int[] m_szSmallDiglogueOffset=new int[]{};	    
	    public string m_sContent=string.Empty;		    
	    public string m_sTipIcon=string.Empty;		    
	    public string m_sTipName=string.Empty;
	    public GuidePlotUIEndType m_eGuidePlotUIEndType=GuidePlotUIEndType.Click;		    
	    public int[] m_szGuidePlotEndParam=new int[]{};	    
	    public int m_nIsHaveMask=1;		    
	    public int m_nWaitMs=0;		    
	    public int m_nIsShowEffect=1;		    
	    public int[] m_szKeyBoardValue=new int[]{};	    
	    public int m_nIsPauseUI=0;		    
	    public int m_nAIPause=0;		    
	    public int m_nDelayShowMaskMs=0;		    
	    public int m_nHideTipHand=0;		    
	    public int[] m_szHandExtarParam=new int[]{};	    
        
        /// <summary>
        /// One table shared by every instance of this class; each ParseDataRow call swaps it for a
        /// new dictionary.
        /// </summary>
        public static Dictionary<int, DRCPNInterfaceBoot> m_szDict = new Dictionary<int, DRCPNInterfaceBoot>();

        public override int Id { get {return m_nBootId;} }
    
        public override bool ParseDataRow(string json)
        {
            // Rows from any earlier load are dropped, since the field is reassigned rather than
            // merged into.
            m_szDict = JsonU.LoadU<int, DRCPNInterfaceBoot>( json);
            // Must follow the assignment above, so every newly loaded row gets its
            // m_sResponseName.
            OnAfterDeserialize();
            return true;
        }

        public static DRCPNInterfaceBoot GetCfgData(int id)
        {
            DRCPNInterfaceBoot drCPNInterfaceBoot;
            if (m_szDict.TryGetValue(id, out drCPNInterfaceBoot))
            {
                return drCPNInterfaceBoot;
            }
            else if(m_szDict.TryGetValue(1000, out drCPNInterfaceBoot))
            {
                return drCPNInterfaceBoot;
            }
            return null;
        }

        
        /// <summary>
        /// Strict lookup with no fallback, so callers can tell a missing id from a present one.
        /// </summary>
        public static DRCPNInterfaceBoot GetConfig(int id)
        {  
            DRCPNInterfaceBoot drCPNInterfaceBoot;
            if (m_szDict.TryGetValue(id, out drCPNInterfaceBoot))
            {
                return drCPNInterfaceBoot;
            }
            return null;
        }

        private void OnAfterDeserialize()
        {
            // Walks all rows in the static table, not just this instance.
            foreach(DRCPNInterfaceBoot item in m_szDict.Values) {
                if(!string.IsNullOrEmpty(item.m_sResponseBtnPath)){
                    var arr = item.m_sResponseBtnPath.Split('/');
                    // With no '/' the whole path is kept, and a trailing '/' leaves an empty name,
                    // for example "A/B/" gives "".
                    item.m_sResponseName = arr[arr.Length - 1];
                }
            }
        }
    }
    
    [Serializable]
    public class DRCPNInterfaceBootList: BasicCfg
    {
	    public int m_nInterfaceBootListId=0;		    
	    public int[][] m_szInterfaceBootIds=new int[][]{};	    
	    public int[] m_szInterfaceTaskId=new int[]{};	    
	    public int[] m_szInterfaceEndTaskId=new int[]{};	    
	    public int m_nInterfaceStartCount=0;		    
	    public int m_nGoToUIIndex=0;		    
        
        /// <summary>
        /// Separate from DRCPNInterfaceBoot.m_szDict, and likewise replaced whole on each load.
        /// </summary>
        public static Dictionary<int, DRCPNInterfaceBootList> m_szDict = new Dictionary<int, DRCPNInterfaceBootList>();

        public override int Id { get {return m_nInterfaceBootListId;} }
    
        public override bool ParseDataRow(string json)
        {
            // Unlike the boot table, no per-row post-processing runs after this load.
            m_szDict = JsonU.LoadU<int, DRCPNInterfaceBootList>( json);
            return true;
        }

        public static DRCPNInterfaceBootList GetCfgData(int id)
        {
            DRCPNInterfaceBootList dRCPNInterfaceBootList;
            if (m_szDict.TryGetValue(id, out dRCPNInterfaceBootList))
            {
                return dRCPNInterfaceBootList;
            }
            else if(m_szDict.TryGetValue(1000, out dRCPNInterfaceBootList))
            {
                return dRCPNInterfaceBootList;
            }
            return null;
        }

        
        public static DRCPNInterfaceBootList GetConfig(int id)
        {  
            DRCPNInterfaceBootList dRCPNInterfaceBootList;
            if (m_szDict.TryGetValue(id, out dRCPNInterfaceBootList))
            {
                return dRCPNInterfaceBootList;
            }
            return null;
        }
    }
}
