/*
 * Shows models in a preview scene with its own camera, controlled through static methods that
 * share one data object and two flags. The first Show builds the data and requests this entity;
 * OnShow links the entity into that data, caches the camera and slot transforms, applies the poses
 * for the show type and lays out the partners. Later Show calls reactivate the same object, Hide
 * only deactivates it, and OnHide clears the flags so the next Show creates a fresh entity.
 */
using System.Collections.Generic;
using UnityEngine;
using JalveDex;

public class ShowMonsterView : GameEntity
{
    public bool bUpdate = false;
    
    private static bool m_bIsShow;
    /// <summary>
    /// Set as soon as creation is requested, before the entity exists, so a second Show during
    /// loading updates the pending data instead of requesting another entity.
    /// </summary>
    private static bool m_bIsCreate;
    private static ShowMonsterViewData m_pData;

    private Transform m_pCameraTrans;
    private GameObject m_pPos;
    /// <summary>
    /// Slots indexed by partner count: entry n holds the n slots for showing n partners, and entry
    /// 0 is null so the count serves directly as the index.
    /// </summary>
    private List<List<Transform>> m_ShowPos;

    protected override void OnShow(object userData)
    {
        base.OnShow(userData);

        m_bIsShow = true;
        m_pData = userData as ShowMonsterViewData;
        m_pData.m_pEntity = this;
        
        Camera cam = transform.Find("Camera").GetComponent<Camera>();
        m_pCameraTrans = transform.Find("Camera");
        
        m_pPos = transform.Find("Pos").gameObject;

        InitShowPos();
        SetShowSetting();
        CreatePartner();
    }

    private void InitShowPos()
    {
        m_ShowPos = new List<List<Transform>>();
        m_ShowPos.Add(null);
        m_ShowPos.Add(new List<Transform>());
        m_ShowPos.Add(new List<Transform>());
        m_ShowPos.Add(new List<Transform>());
        m_ShowPos.Add(new List<Transform>());
        
        m_ShowPos[1].Add(transform.Find("Pos/OnePos1"));
        m_ShowPos[2].Add(transform.Find("Pos/TwoPos1"));
        m_ShowPos[2].Add(transform.Find("Pos/TwoPos2"));
        m_ShowPos[3].Add(transform.Find("Pos/ShreePos1"));
        m_ShowPos[3].Add(transform.Find("Pos/ShreePos2"));
        m_ShowPos[3].Add(transform.Find("Pos/ShreePos3"));
        m_ShowPos[4].Add(transform.Find("Pos/FourPos1"));
        m_ShowPos[4].Add(transform.Find("Pos/FourPos2"));
        m_ShowPos[4].Add(transform.Find("Pos/FourPos3"));
        m_ShowPos[4].Add(transform.Find("Pos/FourPos4"));
    }

    /// <summary>
    /// Runs when Show reactivates the object and turns the single-partner slot back to identity,
    /// dropping any drag rotation; the null checks cover enables that happen before OnShow has
    /// linked the entity.
    /// </summary>
    private void OnEnable()
    {
        if (m_pData != null && m_pData.m_pEntity != null)
            m_pData.m_pEntity.m_ShowPos[1][0].rotation = Quaternion.identity;
    }

    protected override void OnHide(bool isShutdown, object userData)
    {
        base.OnHide(isShutdown, userData);

        // Clearing m_bIsCreate here rather than in Hide lets Hide keep the entity for reuse, while
        // a real release makes the next Show create a new one.
        m_bIsCreate = false;
        m_bIsShow = false;
    }

    private void Update()
    {
        if (bUpdate)
            SetShowSetting();
    }

    /// <summary>
    /// Copies the pose for the current show type from GameCfg.Inst.pShowPartnerCfg. Single-view
    /// types move the camera and the one-partner slot; PartnerList moves the camera and all four
    /// slots, reading element i of each array for slot i, so those arrays need at least four
    /// entries. Types without a case leave everything as it was.
    /// </summary>
    public void SetShowSetting()
    {
        switch (m_pData.m_nShowPartnerType)
        {
            case ShowPartnerType.RoleInfo:
                m_pCameraTrans.localPosition = GameCfg.Inst.pShowPartnerCfg.m_nRoleInfoCameraPos;
                m_pCameraTrans.localEulerAngles = GameCfg.Inst.pShowPartnerCfg.m_nRoleInfoCameraRot;
                m_ShowPos[1][0].localPosition = GameCfg.Inst.pShowPartnerCfg.m_nRoleInfoPartnerPos;
                m_ShowPos[1][0].localEulerAngles = GameCfg.Inst.pShowPartnerCfg.m_nRoleInfoPartnerRot;
                break;

            case ShowPartnerType.RoleEquip:
                m_pCameraTrans.localPosition = GameCfg.Inst.pShowPartnerCfg.m_nRoleEquipCameraPos;
                m_pCameraTrans.localEulerAngles = GameCfg.Inst.pShowPartnerCfg.m_nRoleEquipCameraRot;
                m_ShowPos[1][0].localPosition = GameCfg.Inst.pShowPartnerCfg.m_nRoleEquipPartnerPos;
                m_ShowPos[1][0].localEulerAngles = GameCfg.Inst.pShowPartnerCfg.m_nRoleEquipPartnerRot;
                break;

            case ShowPartnerType.RoleStory:
                m_pCameraTrans.localPosition = GameCfg.Inst.pShowPartnerCfg.m_nRoleStoryCameraPos;
                m_pCameraTrans.localEulerAngles = GameCfg.Inst.pShowPartnerCfg.m_nRoleStoryCameraRot;
                m_ShowPos[1][0].localPosition = GameCfg.Inst.pShowPartnerCfg.m_nRoleStoryPartnerPos;
                m_ShowPos[1][0].localEulerAngles = GameCfg.Inst.pShowPartnerCfg.m_nRoleStoryPartnerRot;
                break;

            case ShowPartnerType.EquipList:
                m_pCameraTrans.localPosition = GameCfg.Inst.pShowPartnerCfg.m_nEquipListCameraPos;
                m_pCameraTrans.localEulerAngles = GameCfg.Inst.pShowPartnerCfg.m_nEquipListCameraRot;
                m_ShowPos[1][0].localPosition = GameCfg.Inst.pShowPartnerCfg.m_nEquipListPartnerPos;
                m_ShowPos[1][0].localEulerAngles = GameCfg.Inst.pShowPartnerCfg.m_nEquipListPartnerRot;
                break;

            case ShowPartnerType.Bag:
                m_pCameraTrans.localPosition = GameCfg.Inst.pShowPartnerCfg.m_nBagCameraPos;
                m_pCameraTrans.localEulerAngles = GameCfg.Inst.pShowPartnerCfg.m_nBagCameraRot;
                m_ShowPos[1][0].localPosition = GameCfg.Inst.pShowPartnerCfg.m_nBagPartnerPos;
                m_ShowPos[1][0].localEulerAngles = GameCfg.Inst.pShowPartnerCfg.m_nBagPartnerRot;
                break;
            
            case ShowPartnerType.PartnerList:
                m_pCameraTrans.localPosition = GameCfg.Inst.pShowPartnerCfg.m_nPartnerListCameraPos;
                m_pCameraTrans.localEulerAngles = GameCfg.Inst.pShowPartnerCfg.m_nPartnerListCameraRot;

                for (int i = 0; i < 4; i++)
                {
                    m_ShowPos[4][i].localPosition = GameCfg.Inst.pShowPartnerCfg.m_nPartnerListPartnerPos[i];
                    m_ShowPos[4][i].localEulerAngles = GameCfg.Inst.pShowPartnerCfg.m_nPartnerListPartnerRot[i];
                }
                break;
        }
    }

    public void SetPartnerShow()
    {
        m_pPos.SetActive(m_pData.m_bNowShow);
    }

    /// <summary>
    /// Takes a flat list of pairs, partner id then level, defaulting to m_pData.szPartnerData. For
    /// [101, 5, 102, 7] the Count is 4, so outside PartnerList it uses m_ShowPos[2] and puts the
    /// pairs at TwoPos1 and TwoPos2; PartnerList always uses the four-slot layout.
    /// </summary>
    public void CreatePartner(List<int> szPartner = null, int nWeaponItemID = -1)
    {
        // Hides the previous list's entities first so repeated calls replace the shown partners
        // instead of stacking them.
        for (int i = 0; i < m_pData.m_szShowPartner.Count; i++)
        {
            GameManager.ResEntityLoader.HideEntity(m_pData.m_szShowPartner[i]);
        }
        m_pData.m_szShowPartner.Clear();
        
        if (szPartner == null)
            szPartner = m_pData.szPartnerData;

        List<Transform> posList;
        if (m_pData.m_nShowPartnerType == ShowPartnerType.PartnerList)
            posList = m_ShowPos[4];
        else
            posList = m_ShowPos[szPartner.Count / 2];

        for (int i = 0; i < szPartner.Count; i += 2)
        {
            CreateIdlePartner(szPartner[i], szPartner[i + 1], posList[i / 2],
                nWeaponItemID); 
        }
    }

    private void CreateIdlePartner(int nPartnerID, int nPartnerLvl, Transform pParent, int nWeaponItemID)
    {
    }

    /// <summary>
    /// Yaws the single-partner slot by 0.3 degrees per input unit and zeroes pitch and roll; a
    /// local yaw of 10 with fRotAngle 20 becomes 16. Ignored while the view is hidden.
    /// </summary>
    public static void RotPartner(float fRotAngle)
    {
        if(!m_bIsShow)
            return;
        Transform pRotTransform = m_pData.m_pEntity.m_ShowPos[1][0];
        Quaternion rot = Quaternion.Euler(0, pRotTransform.localEulerAngles.y + fRotAngle * 0.3f, 0);
        pRotTransform.rotation = rot;
    }

    public static void RefRot()
    {
        if(!m_bIsShow)
            return;
        m_pData.m_pEntity.m_ShowPos[1][0].rotation = Quaternion.identity;
    }

    public static void SetShowType(ShowPartnerType nType)
    {
        if(!m_bIsShow)
            return;
        m_pData.SetShowType(nType);
    }

    /// <summary>
    /// Guards on m_pData, not m_bIsShow, so it also runs while the view is hidden or still loading.
    /// </summary>
    public static void ShowPartner()
    {
        if(m_pData == null)
            return;
        m_pData.SetPartnerShowState(true);
    }

    public static void HidePartner()
    {
        if(m_pData == null)
            return;
        m_pData.SetPartnerShowState(false);
    }

    /// <summary>
    /// With a view already requested, updates the shared data and, once the entity exists, marks it
    /// shown and reactivates it; while it is still loading only the data changes, which OnShow
    /// later reads. Otherwise creates new data and requests the entity.
    /// </summary>
    public static void Show(List<int> szPartnerID, ShowPartnerType cameraPos, bool bShowTitle = false, int nWeaponItemID = -1)
    {
        if (m_bIsCreate)
        {
            m_pData.m_bShowTitle = bShowTitle;
            m_pData.SetShowType(cameraPos);
            m_pData.SetShowPartner(szPartnerID, nWeaponItemID);

            if (m_pData.m_pEntity != null)
            {
                m_bIsShow = true;
                m_pData.m_pEntity.gameObject.SetActive(true);
            }
        }
        else
        {
            m_bIsCreate = true;
            m_pData = new ShowMonsterViewData();
            m_pData.m_bShowTitle = bShowTitle;
            m_pData.SetShowType(cameraPos);
            m_pData.SetShowPartner(szPartnerID, nWeaponItemID);
            GameManager.Entity.ShowMonsterView(m_pData);
        }
    }

    public static void Show(
        int nPartnerID, 
        ShowPartnerType cameraPos, 
        bool bShowTitle = false, 
        int nWeaponItemID = -1)
    {
        List<int> szPartnerID = new List<int>();
        szPartnerID.Add(nPartnerID);
        Show(szPartnerID, cameraPos, bShowTitle, nWeaponItemID);
    }

    /// <summary>
    /// Clears m_bIsShow first so the static helpers stop acting, hides each partner entity, then
    /// deactivates the view but keeps it and m_bIsCreate for reuse by the next Show.
    /// </summary>
    public static void Hide()
    {
        if(!m_bIsShow)
            return;

        m_bIsShow = false;
        for (int i = 0; i < m_pData.m_szShowPartner.Count; i++)
        {
            GameManager.ResEntityLoader.HideEntity(m_pData.m_szShowPartner[i]);
        }
        
        m_pData.m_pEntity.gameObject.SetActive(false);
        m_pData.ClearShowPartner();
    }
}
