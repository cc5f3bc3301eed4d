/*
 * Holds a static handle to the active instance plus the shared config assets the game reads. Awake
 * sets that handle, rescales the UI design width to the screen's aspect ratio and loads base
 * default values. Asset-load callbacks cast each loaded object to its config type and store it;
 * the setting callback also reloads defaults before raising its loaded flag.
 */
using UnityEngine;
using JalveDex;

public class GameCfg : MonoBehaviour
{
    public static GameCfg Inst;

    /// <summary>
    /// 玩家相机视角距离人物的水平距离
    /// </summary>
    private float m_nLookDis = 200f;
    
    /// <summary>
    /// UI适配目标宽度
    /// </summary>
    public int UIDesignWidth = 1920;
    /// <summary>
    /// UI适配目标高度
    /// </summary>
    public int UIDesignHeight = 1080;
    /// <summary>
    /// 通用配置
    /// </summary>
    public SettingDataCfg pSettingDataCfg;

    /// <summary>
    /// 伤害飘字动画配置
    /// </summary>
    public DamageTxtAniCfg pDamageTxtAniCfg;
    
    /// <summary>
    /// 实体UI跟随配置
    /// </summary>
    public EntityUIFollowCfg pEntityUIFollowCfg;

    /// <summary>
    /// 角色点击展示配置
    /// </summary>
    public ShowPartnerCfg pShowPartnerCfg;
    
    /// <summary>
    /// 关卡机制-角色上阵相关配置
    /// </summary>
    public PartnerZhenXingCfg pPartnerZhenXingCfg;
    
    /// <summary>
    /// 跟随相机配置
    /// </summary>
    public CameraPosCfg m_pFollowCameraCfg;
    
    [Header("伙伴IK瞄准点的最短距离")]
    public float m_fAimIKMinDis = 5f;
    
    public float nLookDis
    {
        get => m_nLookDis;
    }

    public bool bLoadSettingOK { get; private set; } = false;

    private void Awake()
    {
        Inst = this;
        // Keeps the design height fixed and scales width to the screen aspect: a 2400x1080 screen
        // gives 1080/1080*2400 = 2400, while 1920x1080 keeps 1920; the 1f forces float division
        // before the cast truncates.
        UIDesignWidth = (int)(UIDesignHeight * 1f / Screen.height * Screen.width);

        CfgBaseData.LoaDefaultValue();
    }

    public void LoadGameCfg()
    {
        
    }

    public void OnLoadSettingOk(string assetName, object asset, float duration, object userData)
    {
        pSettingDataCfg = asset as SettingDataCfg;
        CfgBaseData.LoaDefaultValue();
        // Set last, so the flag reads true only after the setting asset is stored and defaults are
        // reloaded.
        bLoadSettingOK = true;
    }


    private void OnLoadDamageOk(string assetName, object asset, float duration, object userData)
    {
        pDamageTxtAniCfg = asset as DamageTxtAniCfg;
    }
    
    private void OnLoadEntityUIOk(string assetName, object asset, float duration, object userData)
    {
        pEntityUIFollowCfg = asset as EntityUIFollowCfg;
    }
    private void OnLoadShowPartnerOk(string assetName, object asset, float duration, object userData)
    {
        pShowPartnerCfg = asset as ShowPartnerCfg;
    }
    private void OnLoadZhenXingOk(string assetName, object asset, float duration, object userData)
    {
        pPartnerZhenXingCfg = asset as PartnerZhenXingCfg;
    }
}
