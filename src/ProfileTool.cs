/*
 * Applies graphics settings for a quality level read from PlayerPrefs "SceneQuality" (default 0 in
 * the editor, 1 elsewhere) and a frame mode read from "HFRBtn". Level 0 turns off anti-aliasing
 * and shadows and halves texture resolution. It also attaches a ResolutionCamera to the world
 * camera with its scale, size and frame-time bounds. Levels 1 and 2 remove that component and
 * restore full textures, and level 2 also enables 4x anti-aliasing and all shadows.
 */
using FairyGUI;
using FairyGUI.Utils;
using Common;
using UnityEngine;
using DG.Tweening;
using FairyGUI.GPath;
using DG.Tweening.Core;

public class ProfileTool
{
    /// <summary>
    /// 获取游戏画面质量设置
    /// </summary>
    public static int GetQuality()
    {
        return PlayerPrefs.GetInt("SceneQuality", Application.isEditor ? 0 : 1);
    }

    /// <summary>
    /// 游戏画面质量,值0-2 0最低
    /// </summary>
    public static void SceneQuality(int value = -1, int frame = -1)
    {
        // Passing -1 for either argument means use the stored preference instead.
        if (value == -1)
        {
            value = GetQuality();
        }
        if(frame == -1)
        {
            // A stored HFRBtn of 0 maps to frame mode 1; any other value maps to mode 2.
            frame = (PlayerPrefs.GetInt("HFRBtn", 0) == 0) ? 1 : 2;
        }
        float timeBase = frame;
        // Outside mode 2 the target rate is 40 fps and timeBase is 1.5, so level 0's frame-time
        // bounds become 0.027 to 0.0375 s; in mode 2 timeBase is 2, giving 0.036 to 0.05 s.
        if (frame != 2)
        {
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = 40;
            timeBase = 1.5f;
        }
        else
        {
            QualitySettings.vSyncCount = frame;
        }

        // This assignment replaces the vSyncCount set in either branch above, so vsync ends as 1
        // in every case.
        QualitySettings.vSyncCount = 1;
        // A level outside 0 to 2 changes nothing below, leaving only the frame settings above
        // applied.
        switch (value)
        {
            case 0:
                QualitySettings.antiAliasing = 0;// 无抗锯齿,注意：只有相机渲染目标为MSAA支持格式（大多数平台只有ARGB32支持）时，此参数有效
                QualitySettings.shadows = ShadowQuality.Disable;//关闭阴影
                QualitySettings.masterTextureLimit = 1; //所有贴图半分辨率   
                ResolutionCamera.TextureFormat = RenderTextureFormat.RGB111110Float;
                ResolutionCamera.TextureDepth = 24;
                ResolutionCamera.scale = 0.70f;
                ResolutionCamera.SizeMin = 0.5f;
                ResolutionCamera.SizeMax = 0.8f;
                ResolutionCamera.FrameTimeMin = 0.018f * timeBase;
                ResolutionCamera.FrameTimeMax = 0.025f * timeBase;

                // Level 0 adds a ResolutionCamera only when none is present, and levels 1 and 2 remove
                // it through GetComponent.
                var resolutionCamera = WorldMgr.WorldCamera.transform.GetComponent<ResolutionCamera>();
                if (resolutionCamera == null)
                    resolutionCamera = WorldMgr.WorldCamera.transform.AddComponent<ResolutionCamera>();
                break;
            case 1:
                var resolution = WorldMgr.WorldCamera.transform.GetComponent<ResolutionCamera>();
                GTool.DestoryObject(resolution);
                QualitySettings.antiAliasing = 0;
                QualitySettings.shadows = ShadowQuality.Disable;
                QualitySettings.masterTextureLimit = 0;
                break;
            case 2:
                var resolutionNo = WorldMgr.WorldCamera.transform.GetComponent<ResolutionCamera>();
                GTool.DestoryObject(resolutionNo);
                QualitySettings.antiAliasing = 4;
                QualitySettings.shadows = ShadowQuality.All;
                QualitySettings.masterTextureLimit = 0;
                break;
        }
    }
}
