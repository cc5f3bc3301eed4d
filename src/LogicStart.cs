/*
 * Starts the game. Run sets global screen, platform, map, socket and input options, then sets up
 * data, sound, UI, logging and the resource loader before StartLoad. StartLoad fires four async
 * loads (shader bundle, config, font, Common UI package), each calling Remove on a MultTaskTool
 * that was created with EnterLogin and a count of four. EnterLogin opens the START UI.
 */
using FairyGUI;
using conf;
using proto;
using UnityEngine;
public class LogicStart
{
    public void Run()
    {
        EventMgr.ins.DispatchStr(AppUpdate.APP_UPDATE_STATE, "正在初始化游戏");
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        PathUtil.platform = RuntimePlatform.Android;
        MapLoader.ins.isOneComplete = true;
        GTool.isMergerLod = false;
        GTool.groundLayer = 2146959102;
        SocketMgr.UnmarshalFunc = ProtoInit.Unmarshal;
        DataMgr.Init();
        InputMgr.ins.Init();
        SoundMgr.InitVolume();
        InitFui();
        InitLog();
        InitResLoader();
        QualitySettings.vSyncCount = 1;

        //开始加载内容
        StartLoad();
    }

   
   
    /// <summary>
    /// 初始化日志
    /// </summary>
	private void InitLog()
    {
        // Console logging is on in the editor or in debug builds; the LogerShow hook lets socket
        // debug output be toggled while running.
        Loger.isConsole = Application.isEditor || AppConfig.ins.IsDebug;
        SocketMgr.isDebug = AppConfig.ins.IsDebug;
        if (LogerShow.ins != null)
        {
            LogerShow.ins.ChangeLogerFunc = () =>
            {
                SocketMgr.isDebug = !SocketMgr.isDebug;
                Loger.Info("<====日志开启状态:" + SocketMgr.isDebug + "===>");
            };
        }
        ConfigTool.isDebug = true;
    }

    /// <summary>
    /// 资源加载控制器
    /// </summary>
    private void InitResLoader()
    {
        // The same timeout and sync mode go to both ABMgr and ResMgr.
        ABMgr.ins.isDebug = ResMgr.ins.isDebug = false;
        ABMgr.ins.timeOut = ResMgr.ins.timeOut = 3;
        ABMgr.ins.threadSize = 5;
        ABMgr.ins.taskSize = 5;
        ABMgr.ins.isAsync = ResMgr.ins.isAsync = false;
    }

    /// <summary>
    /// 游戏fui配置
    /// </summary>
    private void InitFui()
    {
        UIConfig.bringWindowToFrontOnClick = false;
        UIConfig.modalLayerColor = new Color(0, 0, 0, 0.4f);
        UIConfig.defaultFont = "华康圆体";
        // Sets a 1920x1080 design resolution for content scaling.
        GRoot.inst.SetContentScaleFactor(1920, 1080);
        AppConfig.ins.CreateWindow = (id, anima) => new MyWindow(id, anima);
        UIMgr.Init();
    }

    /// <summary>
    /// 开始加载公共物件
    /// </summary>
	private void StartLoad()
    {
        EventMgr.ins.DispatchStr(AppUpdate.APP_UPDATE_STATE, "正在读取基础资源");
        var mult = MultTaskTool.Create("LogicStart", EnterLogin);
        // The count must match the four loads below; adding or removing a load means changing this
        // number.
        mult.Add(4);//初始化要加载的数量
        ABMgr.ins.LoadAB("shader.data", (ab) =>
        {
            ab.LoadAllAssets();
            mult.Remove();
        });
        DelayTool.ins.StartCoroutine(LoadConfig(mult));
        GTool.LoadFont("华康圆体", "huakangyuanti.ttf", mult.Remove);
        UIMgr.AddPackage("Common", mult.Remove );
    }

    private System.Collections.IEnumerator LoadConfig(MultTaskTool mult)
    {
        // Waits for the config file to be read; in debug it also reads all config before counting
        // itself done.
        yield return DelayTool.ins.StartCoroutine(Config.ReadFile(DelayTool.ins, "config"));
        if(AppConfig.ins.IsDebug)
        {
            Config.ReadAll();
        }
        mult.Remove();
    }
    


    /// <summary>
	/// 进入游戏登陆及更新界面
	/// </summary>
	private void EnterLogin()
    {
        UIMgr.ShowUI(conf.TUi.EID.START);//打开更新界面
    }

    private void OnApplicationQuit()
    {
    }
}
