/*
 * Defines control and camera settings data, plus a controller that keeps player control settings
 * in compact arrays. CfgControlDataCtrl reads and writes through m_pData. Boolean settings are
 * bits packed 32 to an int in szControlBool, and numeric settings sit in szControlNum at their
 * enum index. LoadData stores defaults without change callbacks, so ReSet follows it with RefAll
 * to replay OnChange. Server IDs pack control type, setting kind and index into one integer that
 * SetServerData decodes.
 */
using System;
using GameLogic;
using UnityEngine;
using UnityEngine.Networking;
using Random = System.Random;

namespace JalveDex
{
    /// <summary>
    /// Carries the enum Type given to its constructor, so code that inspects the attribute can read
    /// it back.
    /// </summary>
    public class EnumFlags : PropertyAttribute
    {
        public EnumFlags(Type enumType) { this.enumType = enumType; }
        public Type enumType { get; private set; }
    }
    [System.Serializable]
    public class CfgControlAimAssistNumData : CfgControlSetData
    {
        public override DataType dataType => DataType.shuzhi;

        public GameMode m_nGameMode;
        public int m_nMorenValue;

        public int m_nMinValue;

        public int m_nMaxValue;

        /// <summary>
        /// Every instance adds itself to the shared CfgBaseData.AllAimAssistData list on
        /// construction, and no code in this class removes it again.
        /// </summary>
        public CfgControlAimAssistNumData(GameMode nGameMode)
        {
            m_nGameMode = nGameMode;
            CfgBaseData.AllAimAssistData.Add(this);
        }
    }
    
    /// <summary>
    /// CreateAssetMenu lets instances be created from Unity's Create menu. The serialized fields
    /// are then edited in the inspector and saved in the asset.
    /// </summary>
    [CreateAssetMenu(menuName = "CameraPosCfg")]
    public class CameraPosCfg : ScriptableObject
    {
        /// <summary>
        /// In each Vector2 domain, x holds the lower limit and y the upper one, as the headers
        /// state.
        /// </summary>
        [Header("普通状态绕X轴旋转的区间:x 最小， y 最大")]
        public Vector2 m_AngleXDomain = new Vector2(-80, 80);
        [Header("蹲下状态绕X轴旋转的区间:x 最小， y 最大")]
        public Vector2 m_AngleXCrouchDomain = new Vector2(-25, 25);
        [Header("濒死状态绕X轴旋转的区间:x 最小， y 最大")]
        public Vector2 m_AngleXDyingDomain = new Vector2(-25, 25);
        
        [Header("伙伴死亡状态的偏移")]
        public Vector3 m_pAllDieOffSet = new Vector3(0, 0, -5f);
        
        [Header("伙伴死亡状态的旋转")]
        public Vector3 m_pAllDieRot = new Vector3(15, 0, 0);
        
        [Header("伙伴濒死状态的相机旋转角度限制")]
        public Vector2 m_AngleOneDieDomain = new Vector2(-30, 30);


        [Header("瞄准状态开镜相机的伙伴相对位置")]
        public Vector3 m_pSightStandCameraPos = new Vector3(-0.1f, 0.2f, -0.6f); 
        
        [Header("瞄准状态开镜相机的伙伴相对位置")]
        public Vector3 m_pSightCrouchCameraPos = new Vector3(-0.1f, 0.3f, -0.6f); 
        /// <summary>
        /// 算出来的角度基础上乘于这个倍率
        /// </summary>
        public float m_fAimMonseSpeed = 1; 
        
        
        
        [Header("相机距焦点的距离上限，x最低，y最高")]
        public Vector2 m_CameraHeight = new Vector2(-1.0f, 1.5f);

       
        [Header("旋转时 焦点在Y轴方向的偏移 抬头")]
        public float m_fComRiseRotateOffSet = 0.35f;
        [Header("旋转时 焦点在Y轴方向的偏移")]
        public float m_fComDownRotateOffSet = 0.35f;

        
        [Header("旋转时 焦点在Y轴方向的偏移 抬头")]
        public float m_fAimRiseRotateOffSet = 0.4f;

        [Header("旋转时 焦点在Y轴方向的偏移")]
        public float m_fAimDownRotateOffSet = 0.4f;

        
        [Header("旋转时 焦点在Y轴方向的偏移 抬头")]
        public float m_fCrouchRiseRotateOffSet = 0.2f;
        [Header("蹲下旋转时 焦点在Y轴方向的偏移")]
        public float m_fCrouchDownRotateOffSet = 0.2f;

        [Header("开镜瞄准站立旋转时 焦点在Y轴方向的偏移 抬头")]
        public Vector3 m_pSightComRiseRotateOffSet = new Vector3(0, -0.45f, 0.35f);

        [Header("开镜瞄准站立旋转时 焦点在Y轴方向的偏移 低头")]
        public Vector3 m_pSightComDownRotateOffSet = new Vector3(0, -0.5f, -0.35f);
        
        [Header("开镜瞄准蹲下旋转时 焦点在Y轴方向的偏移 抬头")]
        public Vector3 m_pSightCrouchRiseRotateOffSet = new Vector3(0, -0.15f, 0.35f);
        
        [Header("开镜瞄准蹲下旋转时 焦点在Y轴方向的偏移 低头")]
        public Vector3 m_pSightCrouchDownRotateOffSet = new Vector3(0, -0.15f, -0.35f);

        [Header("相机到跟随目标的最短距离")] 
        public float m_fCamMinDis = 0.3f;
        [Header("开始减少X轴偏移的相机距离")] 
        public float m_fCamStartMoveXDis = 1.0f;

        [Header("相机移动到跟随目标正后方时的Y轴偏移")] 
        public float m_fCamToFollowMinDisPosY = 0;
        
        /// <summary>
        /// NonSerialized fields are not saved in the asset and start from their initializer value
        /// whenever the object is created.
        /// </summary>
        [NonSerialized]
        public float m_fNotShowDis = 0.5f;
        
        [Header("相机死亡效果的移动时间")] 
        public float m_fCamMoveToAllDieTime = 2f;
        [Header("切换跟随目标时相机的移动时间")]
        public float m_fCamMoveToFollowTime = 0.2f;
        [Header("退出自由相机需要的时间")]
        public float m_fSetFollowTime = 2f;
        [NonSerialized]
        public bool m_bToFollow = false;
        
        
        [Header("切换瞄准状态的时间")]
        public float m_fOnAimTime = 0.5f;
        [Header("普通瞄准时瞄准点位置偏移")]
        public Vector3 AimTagCubeStandPos = new Vector3(0, 0, 200);
        [Header("精确瞄准时瞄准点位置偏移")]
        public Vector3 AimTagCubeSightPos = new Vector3(0, 0, 200);

        [NonSerialized]
        private float m_fNowAngleX;
        
        [NonSerialized]
        private bool m_bIsSight;
        [NonSerialized]
        private Vector3 m_pMoveEndOffSet;
    }
    
    public class CfgControlDataCtrl
    {
        /// <summary>
        /// All settings state lives in this object, and every getter and setter below indexes its
        /// arrays, so it must be set before any call.
        /// </summary>
        CfgControlData m_pData;
        
        
        /// <summary>
        /// Copies the default of each non-null configured numeric and boolean entry through
        /// SetData, so no OnChange fires here. SetFovCfg runs only after all values are stored.
        /// </summary>
        public void LoadData()
        {
            var nLen = m_pData.settingDataCfg_Control.szNumData.Count;
            CfgControlNumData pNumData;
            for (int i = 0; i < nLen; i++)
            {
                pNumData = m_pData.settingDataCfg_Control.szNumData[i];
                if (pNumData != null)
                {
                    this.SetData(pNumData.m_nType, pNumData.m_nMorenValue);
                }
            }

            nLen = m_pData.settingDataCfg_Control.szBoolData.Count;
            var nLog = 0;
            CfgControlBoolData pBoolData;
            for (int i = 0; i < nLen; i++)
            {
                pBoolData = m_pData.settingDataCfg_Control.szBoolData[i];
                if (pBoolData != null)
                {
                    nLog = (int)pBoolData.m_nType;
                    this.SetData(pBoolData.m_nType, pBoolData.m_nMorenValue);
                }
            }

            m_pData.SetFovCfg();
        }

        public void ReSet()
        {
            LoadData();
            RefAll();
        }
        
        
        /// <summary>
        /// Bool IDs have the form (control type + 2) * 1000 + index. With control type 1 and index
        /// 7, the ID is 3007.
        /// </summary>
        private int GetSerID(CfgControlSetBoolType nType)
        {
            return ((int)m_pData.nControlType+2) * 1000 + (int)nType;
        }
        
        /// <summary>
        /// Numeric IDs add 100 to the base. Control type 1 and index 5 give 3*1000 + 100 + 5 =
        /// 3105.
        /// </summary>
        private int GetSerID(CfgControlSetNumType nType)
        {
            return ((int)m_pData.nControlType+2) * 1000 + 100 + (int)nType;
        }
        
        /// <summary>
        /// Skill rotation IDs add 300 to the same base, so their hundreds digit is 3.
        /// </summary>
        private int GetSkillRotRateSerID(int nSkillSerID)
        {
            return ((int)m_pData.nControlType+2) * 1000 + 300 + nSkillSerID;
        }
        
        public bool Get(CfgControlSetBoolType nType)
        {
            var nIndex = (int)nType;
            // For index 37, this reads word 37/32 = 1 and tests bit 37%32 = 5, which is mask 32.
            return (m_pData.szControlBool[nIndex/32] & (1 << nIndex%32)) != 0;
        }

        public int Get(CfgControlSetNumType nType)
        {
            return  m_pData.szControlNum[(int)nType];
        }
        
        /// <summary>
        /// Decoding ignores the thousands part. For 3105, 3105 % 1000 / 100 = 1 selects the numeric
        /// path, and 3105 % 100 = 5 is the index. A hundreds digit of 0 means bool, where only a
        /// value of exactly 1 counts as true. Any other digit, such as the 3 of skill rotation IDs,
        /// falls through with no effect. Only indices 0 to 99 survive the % 100.
        /// </summary>
        public void SetServerData(int nSerID, int nValue)
        {
            var nReType = (int)nSerID % 1000 / 100;
            var nIndex = nSerID % 100;
            switch (nReType)
            {
                case 0:
                    SetData((CfgControlSetBoolType)nIndex, nValue == 1);
                    break;
                case 1:
                    SetData((CfgControlSetNumType)nIndex, nValue);
                    break;
            }
        }

        /// <summary>
        /// The public setters store the value and then call OnChange, while the private SetData
        /// overloads only store it.
        /// </summary>
        public void Set(CfgControlSetBoolType nType, bool bValue)
        {
            SetData(nType, bValue);
            OnChange(nType, bValue);
        }

        private void SetData(CfgControlSetBoolType nType, bool bValue)
        {
            if (bValue)
            {
                m_pData.szControlBool[(int)nType/32] |= (1 << ((int)nType % 32));
            }
            else
            {
                // Clearing ANDs the word with the inverted mask, so the other 31 settings in the
                // same int keep their bits.
                m_pData.szControlBool[(int)nType/32] &= ~( ( 1 << ((int)nType % 32) ) );
            }
        }
        public void Set(CfgControlSetNumType nType, int nValue)
        {
            SetData(nType, nValue);
            OnChange(nType, nValue);
        }

        private void SetData(CfgControlSetNumType nType, int nValue)
        {
            m_pData.szControlNum[(int)nType] = nValue;
        }

        public CfgControlNumData GetFovCfg()
        {
            return m_pData.pFovCfg;
        }
        /// <summary>
        /// Dispatches reactions by setting type. Set calls it for one setting, and RefAll calls it
        /// for each setting in turn.
        /// </summary>
        public void OnChange(CfgControlSetBoolType bType, bool bValue)
        {
            switch (bType)
            {
                case CfgControlSetBoolType.AimAssistState:
                    break;
                case CfgControlSetBoolType.AutoShoot:
                   break;
                   
            }
        }
        public void OnChange(CfgControlSetNumType nType, int nValue)
        {
            switch (nType)
            {
                case CfgControlSetNumType.AimAssist:
                    break;
                case CfgControlSetNumType.FOVRate:
                    break;
            }
        }
        
        /// <summary>
        /// Walks numeric types 0 through FOVRateSight and bool types 0 through LongPressReplace
        /// inclusive, passing each stored value to OnChange. Every integer in those ranges is cast
        /// and visited, so a setting whose value lies past those bounds gets no callback.
        /// </summary>
        public void RefAll()
        {
            var nType = 0;
            var nLen = (int)CfgControlSetNumType.FOVRateSight;
            for (; nType <= nLen; nType++)
            {
                var nReType = (CfgControlSetNumType)nType;
                OnChange(nReType, Get(nReType));
            }
            nLen = (int)(CfgControlSetBoolType.LongPressReplace);
            nType = 0;
            for (; nType <= nLen; nType++)
            {
                var nReType = (CfgControlSetBoolType)nType;
                OnChange(nReType, Get(nReType));
            }
        }
    }



}
