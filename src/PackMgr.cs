/*
 * Drives a resource-package update check from the per-frame UPDATE event. The lazily created
 * singleton registers OnUpdate on first access, and Start sets state 1. From then on each UPDATE
 * tick checks two things: UpdateTool.isUseUpdateFile must be on and the installed
 * AppUpdate.VerPackage must be below the client's package number. When both hold, the tick creates
 * an AppUpdate with one thread and starts it, unless one already exists. Stop returns to state 0
 * and tells a live AppUpdate to stop downloading.
 */
using DG.Tweening;
using UnityEngine;
using UpdateFile;

public class PackMgr
{

    private static PackMgr _ins;
    public static PackMgr ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new PackMgr();
                // Init runs inside the getter, so the UPDATE listener is added once, when the
                // singleton is first used.
                _ins.Init();
            }
            return _ins;
        }
    }

	/// <summary>
	/// 当前的状态 0：停止 1：开始检测 2：下载更新
	/// </summary>
    private int state = 0;

    public void Init()
    {
        EventMgr.ins.AddListener(GEvent.UPDATE, OnUpdate);
    }

    public void Start()
    {
        state = 1;
    }

    public void Stop()
    {
        state = 0;
        if (AppUpdate.ins != null && AppUpdate.ins.gameObject != null)
        {
            AppUpdate.ins.OnDownStop();
        }
    }

   
    public void ShowUpdateUI()
    {

    }

    /// <summary>
    /// 客户端资源的版本号
    /// </summary>
    int package = 2;

    private void OnUpdate()
    {
        if (UpdateTool.isUseUpdateFile == false)
        {
            return;
        }

        switch (state)
        {
            case 0:                
                break;
            case 1:
                //实例化状态，检查工具类是否创建
                if (AppUpdate.VerPackage < package)
                {
                    // Checking both the instance and its gameObject means a new updater is created
                    // only when none is live, so repeated ticks in state 1 do not start several.
                    if (AppUpdate.ins == null || AppUpdate.ins.gameObject == null)
                    {
                        AppUpdate update = AppUpdate.Created(false, package, true);
                        update.threadSize = 1;
                        update.StartUpdate();
                    }
                }
                break;
            case 2:                
                break;
        }
    }

    public bool IsWifi()
    {
        return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    /// <summary>
    /// Returns true whenever update files are in use and the installed package version is anything
    /// other than 2; id and isShowUI are not read.
    /// </summary>
    public bool CheckNotMap(int id, bool isShowUI = true)
    {
        if (UpdateTool.isUseUpdateFile && AppUpdate.VerPackage != 2)
        {
            return true;
        }
        return false;
    }
}
