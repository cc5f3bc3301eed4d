/*
 * Holds process-wide static state for the game shell: resource loaders, a list of UI serial ids
 * marked as not to be closed, a UI safe progress value and a bit set of load states. In Awake the
 * component stores itself in the static inst. In Start it reads the simple-resource preference,
 * keeps the app running in the background with no screen sleep, initializes the game layer and
 * button data, and seeds the UI safe progress. The other members are static helpers that read or
 * update these fields directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using GHGameKit;
using System;
using Mirror;
using UnityEngine.SceneManagement;
using System.Linq;
using Battle.ConfMgr;
using Battle.Server;

namespace JalveDex
{
    public class GameManager : MonoBehaviour
    {
        public static GameManager inst;
        public static bool IsAutoMatchState = false;
        public static bool bUserSimpleRes = true;
        //最低的屏幕适配比例  一般要去除横竖问题，也就是取大的那个  32:18  吧
        public static float MinScreenScale = (float)32 / 18;

        public static GHGameKit.ResEntityLoader ResEntityLoader { get; private set; } = new GHGameKit.ResEntityLoader();
        public static GHGameKit.ResScnLoader ResScnLoader { get; private set; }
        /// <summary>
        /// Another name for ResEntityLoader; it returns the same object.
        /// </summary>
        public static GHGameKit.ResEntityLoader Entity { get => ResEntityLoader; }
        /// <summary>
        /// 20%
        /// </summary>
        private static float UISafeDefaultProgress = 0.2f;
        public static bool bOpenPreload = true;
        public float CD_Check = 30f;
        private DateTime OldTime = DateTime.Now;
        public DateTime LastTouchTime = DateTime.Now;
        public static string m_sCheckFcmType = "qq";
        public static object m_pNextFormData = null;
        private static List<int> m_szNoCloseUIList = new List<int>();
        public static int m_nLightingLen = 0;
        public int m_nLogReportLv = 2;
        [SerializeField]
        public static GameObject m_loadobj = null;
        public static int m_MainPlayerID = 0;

        //////////////////////////构造///////////////////////////////
        private void InitBuiltinComponents()
        {
        }

        public static bool m_bLoaderHallOK = false;
        //上面是构造
        private void Awake()
        {
            inst = this;
        }

        void Start()
        {
            // A missing preference reads as 1, so simple resources stay on unless "SimpleModel"
            // was stored as another value.
            bUserSimpleRes = (PlayerPrefs.GetInt("SimpleModel", 1) == 1);
            Application.runInBackground = true;
            // -1 is the value of SleepTimeout.NeverSleep, which keeps the screen from dimming.
            Screen.sleepTimeout = -1;

            InitBuiltinComponents();
            InitCustomComponents(this.gameObject);

            //初始化界面类型UIType
            StartCoroutine(InitUIOrderInfo());

            Init_Common_Scripts();
            // Seeds UISafeProgress from the 0.2 default: (int)(0.2f * 100) is 20, which
            // SetNowUISafeProgress turns back into 0.2.
            InitUISafeProgress();

            Fun.InitBtnData();
        }

        IEnumerator InitUIOrderInfo()
        {
            yield return new WaitForEndOfFrame();
        }

        public static void Mouse_Change(bool state)
        {
            Cursor.visible = state;
        }

        void Update()
        {
        }

        private void Init_Common_Scripts()
        {
            //初始化游戏层级系统
            GameLayer.Inst();
        }

        //释放预加代码
        public static void ReleaseResources()
        {
        }

        public static void OnExitGame()
        {
            m_bLoaderHallOK = false;
        }
        
        public static void ShowQuitGameMsg(int nType)
        {
        }

        public static void OnAddNoClose(int nSerialId)
        {
            // Duplicates are refused, so each serial id appears at most once and the single Remove
            // in OnRemoveNoClose clears it fully.
            if (m_szNoCloseUIList.Contains(nSerialId))
            {
                return;
            }
            m_szNoCloseUIList.Add(nSerialId);
        }

        public static void OnRemoveNoClose(int nSerialId)
        {
            if (!m_szNoCloseUIList.Contains(nSerialId))
            {
                return;
            }
            m_szNoCloseUIList.Remove(nSerialId);
        }

        public static void CloseAllLoadedUIForms()
        {
        }

        public static void OpenNextUI()
        {
        }

        //////////////////////////////////////////////////////UIManager///////////////////////////////////////////
        private static void InitUISafeProgress()
        {
            SetNowUISafeProgress((int)(UISafeDefaultProgress * 100));
        }

        public static void SetNowUISafeProgress(int fData)
        {
            // Takes a percentage, so 35 becomes 0.35. The value is not clamped.
            UISafeProgress = fData / 100.0f;
        }

        public static int GetUISafeDefaultProgress()
        {
            return (int)(UISafeDefaultProgress * 100);
        }

        public static float GetUISafeProgress()
        {
            return UISafeProgress;
        }

        private static float UISafeProgress;

        public static GameLoadState m_pNowGameLoadState;
        public static ScnWayMgr ScnWays;
        public static UILoading m_UILoading;
        public static UnityEngine.GameObject m_pLoadingImage;
        public static UnityEngine.GameObject m_pUIFrom;

        public static void SetGameLoadState(GameLoadState state)
        {
            // Adds the given bits to the current set; bits already set stay set.
            m_pNowGameLoadState |= state;
        }

        public static void SubGameLoadState(GameLoadState state)
        {
            // Clears the bits only when all of them are set. From 0b0110, removing 0b0010 leaves
            // 0b0100, while removing 0b0011 changes nothing because bit 0 is clear.
            if ((m_pNowGameLoadState & state) == state)
            {
                m_pNowGameLoadState ^= state;
            }
        }

        private static void InitCustomComponents(GameObject pObj)
        {
        }

        #region 专属加载场景换背景(UI_PUBLIC_BG)

        public static GameObject m_pUILoadingobj = null;
        [SerializeField]
        public static GameObject m_PublicUIBgObj = null;

        #endregion
        //判断是否正在loading

        public static bool GetLoadobjState()
        {
            // Unity's overloaded null check also treats a destroyed object as null, so a destroyed
            // loading object reports not loading.
            if (m_loadobj == null)
            {
                return false;
            }
            return m_loadobj.activeSelf;
        }
    }

}
