/*
 * Links one center target to several nearby targets at once with a star of beams, then damages all
 * linked targets together on a repeating timer. Create builds LightningChainGandianData and asks
 * the entity manager to show it, and OnShow attaches a LightningChainGandianCtrl. 100 ms after
 * Start, the controller picks up to m_nTagNum targets other than the first and adds a beam for
 * each. DoDamage then hits the surviving targets m_nDamageTime times, 100 ms apart. Meanwhile
 * LightningChainGandian.Update keeps the entity on the first target and points each beam from
 * there to its target.
 */
using System.Collections.Generic;
using GHGameKit;
using UnityEngine;
using UnityEngine.Rendering;
using JalveDex;


public class LightningChainGandianData : EntityData
{
    public TargetableObjectData m_pOwner;
    public SkillBase m_pSkill;
    public string m_sFrom = "";
    public int m_nFromType = 0;
    public int m_nFromData = 0;

    public TargetableObj m_pFirstTag;
    public int m_nDamageTime;
    public int m_nTagID;
    public int m_nTagNum;
    public int m_nTime = 1;

    public int[] m_nEffectID = { 18006, 18007, 18008};

    public DamageCfgParam m_pSkillDamage;

    public LightningChainGandianData(TargetableObjectData pOwner, SkillBase pSkill, TargetableObj pFirstTag, int nDamageTime, int nTagID, int nTagNum, DamageCfgParam pSkillDamage,
        int nFromType, int nFromData) : base(EntityExtension.GenerateSerialId(GameManager.Entity), 19001)
    {
        m_pOwner = pOwner;
        m_pSkill = pSkill;
        m_pFirstTag = pFirstTag;
        m_nDamageTime = nDamageTime;
        m_nTagID = nTagID;
        m_nTagNum = nTagNum;
        m_pSkillDamage = pSkillDamage;

        m_nFromType = nFromType;
        m_nFromData = nFromData;

        m_sFrom = m_nFromType.ToString() + ", " + m_nFromData.ToString();
    }
}

public class LightningChainGandian : GameEntity
{
    private LightningChainGandianData m_pData;
    private LightningChainGandianCtrl m_pCtrl;

    public List<Transform> m_pPos = new List<Transform>();
    public List<Transform> m_pTag = new List<Transform>();

    public static LightningChainGandianData Create(TargetableObjectData pOwner, SkillBase pSkill, TargetableObj pFirstTag, int nDamageTime, int nTagID, int nTagNum,
        DamageCfgParam pSkillDamage, int nFromType, int nFromData)
    {
        var data = new LightningChainGandianData(pOwner, pSkill, pFirstTag, nDamageTime, nTagID, nTagNum, pSkillDamage, nFromType, nFromData);
        GameManager.Entity.ShowLightningChain(data);
        return data;
    }

    protected override void OnShow(object userData)
    {
        base.OnShow(userData);

        m_pData = userData as LightningChainGandianData;
        if (m_pData == null)
        {
            GHLog.Error("LightningChain data is invalid.");
            return;
        }

        m_pCtrl = gameObject.GetOrAddComponent<LightningChainGandianCtrl>();
        m_pCtrl.Init(this, m_pData);
    }

    /// <summary>
    /// While the first target exists, the entity follows its attach point, or its transform for
    /// non-characters. Once that target is destroyed, the entity stays at its last position. Each
    /// beam starts at the entity's origin, is scaled along X to the distance to its target and
    /// turned to face it; for example, a target 5 units away gives localScale (5, 1, 1).
    /// </summary>
    void Update()
    {
        if (!Fun.IsDestroy(m_pData.m_pFirstTag))
        {
            var nTransform = m_pData.m_pFirstTag.transform;
            var nTag = m_pData.m_pFirstTag as Character;

            if (nTag != null) nTransform = nTag.GetAttachPoint(6);
            transform.position = nTransform.position;
        }

        var nCount = m_pTag.Count;

        for (int i = 0; i < nCount; i++)
        {
            var fDis = Vector3.Distance(transform.position, m_pTag[i].position);
             
            m_pPos[i].localScale = new Vector3(fDis, 1, 1);
            m_pPos[i].LookAt(m_pTag[i].position);
        }
    }

    public void AddTag(Transform pTag)
    {
        GameObject obj = new GameObject();

        obj.transform.SetParent(this.transform);
        // Beams sit at the entity's origin, unlike LightningChain, where each node moves to its
        // own target.
        obj.transform.localPosition = Vector3.zero;

        m_pPos.Add(obj.transform);
        m_pTag.Add(pTag);
    }

    public void End()
    {
        GameManager.ResEntityLoader.HideEntity(this);
    }

}

public class LightningChainGandianCtrl : MonoBehaviour
{
    private LightningChainGandianData m_pData;
    private LightningChainGandian m_pObj;

    private List<TargetableObj> szTag;

    /// <summary>
    /// Read position in szTag. ToNextTag runs once and advances it through the list.
    /// </summary>
    private int m_nTagIndex = 0;
    private int m_nDamageCount = 0;
    /// <summary>
    /// Targets that received a beam. DoDamage prunes dead ones before each hit.
    /// </summary>
    private readonly List<TargetableObj> m_szLinked = new List<TargetableObj>();
    private readonly DoSkillDamageParam m_pDoSkillDamageParam = new DoSkillDamageParam();

    public void Init(LightningChainGandian pObj, LightningChainGandianData pData)
    {
        m_pData = pData;
        m_pObj = pObj;
    }

    public void Start()
    {
        // Requests one more candidate than m_nTagNum because ToNextTag skips the first target
        // wherever it appears, so m_nTagNum other targets can still be linked.
        szTag = gameObject.GetGamePlay().m_skillTargetMgr.GetTag(gameObject.GetGamePlay().m_skillTagFrom.SetData(m_pData.m_pOwner.m_pTargetableObj, m_pData.m_pSkill), m_pData.m_nTagID, m_pData.m_nTagNum + 1,
            gameObject.GetGamePlay().m_skillTagCenter.SetData(m_pData.m_pFirstTag, false));

        gameObject.GetGamePlay().m_timer.DelayMilliseconds(100, ToNextTag);
    }

    public void ToNextTag()
    {
        TargetableObj pTag = null;

        int nIndex = 0;

        // Single pass over the list. Entries equal to the first target are skipped without
        // counting. Every other entry counts toward m_nTagNum even if it is destroyed, but only
        // live ones get a beam. Example: m_nTagNum 2 with the list [A, first, B, C] links A and B,
        // then C makes the count 3 and stops the pass.
        while (m_nTagIndex < szTag.Count)
        {
            if (szTag[m_nTagIndex] == m_pData.m_pFirstTag)
            {
                m_nTagIndex++;
                continue;
            }

            nIndex++;

            if (nIndex > m_pData.m_nTagNum) break;

            if (!Fun.IsDestroy(szTag[m_nTagIndex]) && szTag[m_nTagIndex] != m_pData.m_pFirstTag)
            {
                pTag = szTag[m_nTagIndex];
                m_pObj.AddTag((pTag as Character).GetAttachPoint(6));
                m_szLinked.Add(pTag);
            }

            m_nTagIndex++;
        }
        DoDamage();
    }

    /// <summary>
    /// Hits every linked target once per damage time, 100 ms apart, then ends.
    /// </summary>
    private void DoDamage()
    {
        // Pruning runs on every repeat, so a target that dies between hits is dropped from later
        // hits, and the chain ends early if none remain.
        m_szLinked.RemoveAll(t => Fun.IsDeath(t));
        if (m_szLinked.Count == 0 || m_pData.m_pSkillDamage == null || m_pData.m_pSkill == null)
        {
            ToEnd();
            return;
        }
        m_pDoSkillDamageParam.Clear();
        m_pDoSkillDamageParam.skillDamage = m_pData.m_pSkillDamage;
        m_pDoSkillDamageParam.sFrom = m_pData.m_sFrom;
        m_pDoSkillDamageParam.nSkillActionID = m_pData.m_nFromData;
        // The damage center is the entity position, which Update keeps on the first target.
        m_pDoSkillDamageParam.pDamageCenterPos = m_pObj.transform.position;
        m_pData.m_pSkill.DOSkillDamge(m_pDoSkillDamageParam, m_szLinked);
        m_nDamageCount++;
        // With m_nDamageTime 3, this hits at 0, 100 and 200 ms after linking and then ends; a
        // value of 0 or 1 gives a single hit.
        if (m_nDamageCount < m_pData.m_nDamageTime)
            gameObject.GetGamePlay().m_timer.DelayMilliseconds(100, DoDamage);
        else
            ToEnd();
    }

    public void ToEnd()
    {
        gameObject.GetGamePlay().m_timer.Delay(1, End);
    }

    public void End()
    {
        m_pObj.End();
    }
}
