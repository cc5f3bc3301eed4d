/*
 * Builds a log record identifier from the current local time, the runtime platform, a log type and
 * an optional name, and keeps lists for raw and result entries. The class is serializable, so the
 * lists travel with it.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

namespace JalveDex
{
    [Serializable] 
    public class AILockData
    {
        public string m_sID = "1001";

        public List<string> m_szData = new List<string>();

        public ArrayList m_szResultData = new ArrayList();

        public AILockData(WriteLogType writeLogType, string sName = "")
        {
            // With an empty sName the identifier ends in a trailing underscore.
            m_sID = OnCreateFileName(Application.platform.ToString() + "_" + writeLogType.ToString() + "_" +  sName);
        }

        public string OnCreateFileName(string sFileName)
        {
            string sName = System.DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss") + "_" + sFileName ;
        
            return sName;
        }
        
    }

}
