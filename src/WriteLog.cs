/*
 * Collects AI debug log lines into buffers keyed by name and log type and writes them as .log
 * files under the application's persistent data path. Start registers the component as the static
 * Instance, creates the Default subfolder and clears the buffers. WriteLine with a WriteLogType
 * filters by IsWrite and the m_nLogType bitmask, then either keeps the line in memory or appends
 * it to the entry's file at once. WriteListToTextFileAll later writes out every buffer, replacing
 * existing files.
 */
using System;
using System.IO;
using UnityEngine;
using JalveDex;

public class WriteLog : MonoBehaviour
{
    public static WriteLog mInst;
    /// <summary>
    /// Subfolder under Application.persistentDataPath that OnCreateDirectory places each named log
    /// folder in.
    /// </summary>
    string folder_android = "LoakStepLog";
    /// <summary>
    /// Folder path with a trailing slash, set by OnCreateDirectory; it must be set before any file
    /// is written.
    /// </summary>
    string BulletLog = "";
    private static WriteLog _instance;
    StreamWriter writer;

    //文件路径
    string sPath;
    public int m_nIndex = 0;
    public bool isMemory = true;
    public bool IsWrite = false;
    public bool IsChangeScnClearData =true;
    /// <summary>
    /// Bitmask of WriteLogType values that are recorded; a line is dropped unless its type shares a
    /// bit with it.
    /// </summary>
    public int m_nLogType = 2;
    /// <summary>
    /// One buffer per name plus type name; for example, sName "Boss" with type AI uses the key
    /// "BossAI".
    /// </summary>
    System.Collections.Generic.Dictionary<string, AILockData> sssAILockData = new System.Collections.Generic.Dictionary<string, AILockData>();
    
    void Start()
    {
        Instance = this;
        OnCreateDirectory("Default");
        OnInit();
    }

    public void OnInit()
    {
        // Buffers survive a re-init only when IsChangeScnClearData is false.
        if(IsChangeScnClearData)
        sssAILockData.Clear();
    }
    public static WriteLog Instance
    {
        get
        {
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }



    /// <summary>
    /// 创建目录
    /// </summary>
    /// <param name="sDemo">日志子目录名称</param>
    public void OnCreateDirectory(string sDemo)
    {
        //全路径
        string path = "";
        path = Application.persistentDataPath + "/" + folder_android+ "/"+sDemo;
        DirectoryInfo folder = new DirectoryInfo(path);
        if (!folder.Exists)
        {
            folder.Create();
        }
        // All later file paths are built from this folder, so calling this again redirects
        // subsequent logs.
        BulletLog = path + "/";
    }

    /// <summary>
    /// 将内容追加写入指定日志文件
    /// </summary>
    /// <param name="sentence">需要写入的内容</param>
    /// <param name="sFileNae">文件名称</param>
    public void WriteLine(string sentence, string sFileNae)
    {
        // Each call opens and closes its own writer, so nothing stays open between lines; the
        // writer field only keeps the last one.
        sPath = BulletLog +sFileNae + ".log";
        //创建该文件信息给FileInfo
        FileInfo fileInfo = new FileInfo(sPath);
        //判断该文件是否存在 不存在则创建
        if (!fileInfo.Exists)
        {
            writer = fileInfo.CreateText();
        }
        else //存在则打开并添加
        {
            writer = fileInfo.AppendText();
        }
        //开始写入
        writer.WriteLine(sentence);
        //关闭数据流
        writer.Close();
    }

    /// <summary>
    /// 按日志类型记录内容，记录到内存或直接写入文件
    /// </summary>
    /// <param name="sentence">需要写入的内容</param>
    /// <param name="nLogType">日志类型</param>
    /// <param name="sName">记录对象名称</param>
    public void WriteLine( string sentence, WriteLogType nLogType= WriteLogType.AI, string sName="")
    {
        if (!IsWrite)
            return;
        AILockData aILockData;
        if ((m_nLogType & (int)nLogType) == 0)
        {
            return;
        }

         if (sssAILockData.ContainsKey(sName + nLogType.ToString()))
        {
            aILockData = sssAILockData[sName + nLogType.ToString()];
        }
        else {

            // The entry is created on first use, and later lines with the same key reuse it.
            aILockData = new AILockData(nLogType, sName);
            sssAILockData.Add(sName+ nLogType.ToString(), aILockData);
            
        }
        if (isMemory)
            aILockData.m_szData.Add(sentence);
        else
        {
            // Immediate mode appends to a file named by the entry's m_sID; passing a string as the
            // second argument selects the file overload.
            WriteLine(sentence, aILockData.m_sID);
        }
    }


    public  void WriteListToTextFileAll()
    {
        // Buffers are not cleared here, so repeated calls rewrite the full history each time.
        foreach (var item in sssAILockData.Values)
        {
            WriteListToTextFile(item);
        }
        Debug.LogError("======" + BulletLog + "===================="); 
    }
    public void WriteListToTextFile(AILockData aILockData)
    {
        
        if (aILockData == null)
        {
            Debug.LogError("===log 数据为空，请记录数据在导出===");
            return;
        }
        System.Collections.Generic.List<string> resultList = aILockData.m_szData;
        sPath = BulletLog + aILockData.m_sID + ".log";
        // FileMode.Create truncates any existing file, so the file ends up holding exactly the
        // buffer's lines.
        FileStream stream = new FileStream(sPath, FileMode.Create, FileAccess.Write);
        StreamWriter writer = new StreamWriter(stream);
        writer.Flush();
        writer.BaseStream.Seek(0, SeekOrigin.Begin);
        for (int i = 0; i < resultList.Count; i++)
        {
            writer.WriteLine(resultList[i]);
        }
        writer.Flush();
        writer.Close();
        stream.Close();
    }


   public string GetStackTrace()
    {
        System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();//当前位置获取
        System.Diagnostics.StackFrame[] sfs = st.GetFrames();//获取栈帧
        //需要剔除的函数名
        string defaultSearchFunction = "ResponseWrite,ResponseWriteError";
        string strStackTrace = string.Empty;
        string strFunc = string.Empty;

        //从调用者开始，遍历到最初始的调用
        for (int i = 1; i < sfs.Length; ++i)
        {
            // Walks from the caller outward and stops at the first frame without an IL offset.
            // Each name is prepended, so the result reads outermost first: frames Inner then Outer
            // give "Outer()->Inner()->".
            if (-1 == sfs[i].GetILOffset()) break;//获取失败则退出循环

            //剔除defaultSearchFunction中指定的函数
            strFunc = sfs[i].GetMethod().Name;
            // String.Contains tests for a substring of the whole list, so any method whose name
            // appears inside it, such as Write, is also skipped.
            if (defaultSearchFunction.Contains(strFunc)) continue;
            //将获取的栈信息整理
            strStackTrace = strFunc + "()->" + strStackTrace;
        }
        st = null;
        sfs = null;
        strFunc = null;
        defaultSearchFunction = null;
        return strStackTrace;
    }

    void OnGUI()
    {
        
    }
}
