/*
 * Chains a skill's damage from a first target through nearby targets one hop at a time, and draws
 * the chain between them. Create builds a LightningChainData and asks the entity manager to show
 * it. OnShow then attaches a LightningChainCtrl, which hits the first target and fetches candidate
 * targets around it. Every 100 ms the controller hits the next live candidate with a falloff rate.
 * Each hit adds a node to LightningChain, whose Update stretches node i toward node i+1 so the
 * drawn chain follows moving targets. The controller hides the entity when the chain runs out.
 */
using System.Collections.Generic;
using GHGameKit;
using UnityEngine;
using UnityEngine.Rendering;
using JalveDex;


public class LightningChainData : EntityData
{
    public TargetableObjectData m_pOwner; 
 
    public string m_sFrom = "";
    public int m_nFromType = 0;
    public int m_nFromData = 0;

    public TargetableObj m_pFirstTag;
    public int m_nDamageTime;
    public int m_nTagID;
    public int m_nDamageChangeType;
    public int m_nHitCountRate;
    /// <summary>
    /// Number of bounces so far. The controller increments it before each bounce hit and uses it as
    /// the exponent or multiplier of the falloff, so the first bounce uses 1.
    /// </summary>
    public int m_nTime = 0;

    public int[] m_nEffectID = { 18006, 18007, 18008};

    public DamageCfgParam m_pSkillDamage;
    public SkillBase m_pSkill;

    public LightningChainData(TargetableObjectData pOwner, SkillBase pSkill, TargetableObj pFirstTag, int nTagID, int nDamageTime, DamageCfgParam pSkillDamage, int nDamageChangeType,
        int nHitCountRate, int nFromType, int nFromData, int[] szEntityID) : base(EntityExtension.GenerateSerialId(GameManager.Entity), 500701)
    {
        m_pOwner = pOwner;
        m_pSkill = pSkill;
        m_pFirstTag = pFirstTag;
        m_nTagID = nTagID;
        m_nDamageTime = nDamageTime;
        m_nDamageChangeType = nDamageChangeType;
        m_nHitCountRate = nHitCountRate;
        m_pSkillDamage = pSkillDamage;

        m_nFromType = nFromType;
        m_nFromData = nFromData;

        // Source tag passed with every damage call; for example, type 3 and data 7 give "3, 7".
        m_sFrom = m_nFromType.ToString() + ", " + m_nFromData.ToString();

        // A null array, or an array of any other length, keeps the default three effect IDs.
        if (szEntityID != null && szEntityID.Length == 3) m_nEffectID = szEntityID;
    }
}

public class LightningChain : GameEntity
{
    private LightningChainData m_pData;
    private LightningChainCtrl m_pCtrl;

    public List<Transform> m_pPos = new List<Transform>();
    public List<Transform> m_pTag = new List<Transform>();

    public static LightningChainData Create(TargetableObjectData pOwner, SkillBase pSkill, TargetableObj pFirstTag, int nTagID, int nDamageTime, DamageCfgParam pSkillDamage, int nDamageChangeType, int nHitCountRate, int nFromType, int nFromData, int[] szEntityID)
    {
        // Returns null without showing anything when there is no first target or its life type is
        // 128, so callers must handle a null result.
        if (pFirstTag == null) { return null; }
        if (pFirstTag.m_nLifeType == 128) { return null; }

        var data = new LightningChainData(pOwner, pSkill, pFirstTag, nTagID, nDamageTime, pSkillDamage, nDamageChangeType, nHitCountRate, nFromType, nFromData, szEntityID);

        GameManager.Entity.ShowLightningChain(data);

        return data;
    }

    protected override void OnShow(object userData)
    {
        base.OnShow(userData);

        m_pData = userData as LightningChainData;
        if (m_pData == null)
        {
            GHLog.Error("LightningChain data is invalid.");
            return;
        }
        // The first target's attach point becomes node 0, so the chain starts there before the
        // controller adds any bounce.
        AddTag((m_pData.m_pFirstTag as Character).GetAttachPoint(6));

        // When the component is newly added, Init runs in this same call, so the controller's data
        // is set before Unity calls its Start.
        m_pCtrl = gameObject.GetOrAddComponent<LightningChainCtrl>();
        m_pCtrl.Init(this, m_pData);
    }

    /// <summary>
    /// Runs in two passes. First, every node snaps to its target; a null target leaves its node
    /// where it was. Then each node except the last is scaled along X to the distance to the next
    /// node and turned toward it; for example, nodes 4 units apart get localScale (4, 1, 1).
    /// </summary>
    void Update()
    {
        var nCount = m_pPos.Count;

        for (int i = 0; i < nCount; i++)
        {
            if (m_pTag[i] != null) m_pPos[i].position = m_pTag[i].position;
        }
        nCount -= 1;
        for (int i = 0; i < nCount; i++)
        {
            var fDis = Vector3.Distance(m_pPos[i].position, m_pPos[i + 1].position);

            m_pPos[i].localScale = new Vector3(fDis, 1, 1);
            m_pPos[i].LookAt(m_pPos[i + 1]);
        }
    }

    /// <summary>
    /// Creates a node under the entity for a target transform and returns its index, which is the
    /// same in both parallel lists because they grow together.
    /// </summary>
    public int AddTag(Transform pTag)
    {
        GameObject obj = new GameObject();

        obj.transform.SetParent(this.transform);

        m_pPos.Add(obj.transform);
        m_pTag.Add(pTag);

        return m_pPos.Count - 1;
    }

    public void End()
    {
        GameManager.ResEntityLoader.HideEntity(this);
    }

}

public class LightningChainCtrl : MonoBehaviour
{
    private LightningChainData m_pData;
    private LightningChain m_pObj;

    private List<TargetableObj> szTag;
    private TargetableObj pLastTag;
    /// <summary>
    /// Captured from the first target in Init and used as the damage center for every hit, so later
    /// hits do not follow target movement.
    /// </summary>
    private Vector3 m_pDamageCenterPos;

    /// <summary>
    /// Position in szTag where the next ring search starts. Index 0 holds the first target.
    /// </summary>
    private int m_nTagIndex = 0;

    /// <summary>
    /// Hits dealt so far, counting the first target. The chain stops once this exceeds
    /// m_nDamageTime.
    /// </summary>
    private int m_nDamageTime = 0;

    public void Init(LightningChain pObj, LightningChainData pData)
    {
        m_pData = pData;
        m_pObj = pObj;
        m_pDamageCenterPos = m_pData.m_pFirstTag.GetTSPos();
    }

    public void Start()
    {
        // The parameter object is filled once here and reused by every later hit, which only
        // changes nHitCountRate.
        m_pDoSkillDamageParam.Clear();
        m_pDoSkillDamageParam.skillDamage = m_pData.m_pSkillDamage;
        m_pDoSkillDamageParam.sFrom = m_pData.m_sFrom;
        m_pDoSkillDamageParam.nSkillActionID = m_pData.m_nFromData;

        var nTransform = m_pData.m_pFirstTag.transform;
        var nTag = m_pData.m_pFirstTag as Character;

        if (nTag != null) nTransform = nTag.GetAttachPoint(6);

        szTag = gameObject.GetGamePlay().m_skillTargetMgr.GetTag(gameObject.GetGamePlay().m_skillTagFrom.SetData(m_pData.m_pOwner.m_pTargetableObj, m_pData.m_pSkill), m_pData.m_nTagID,
            gameObject.GetGamePlay().m_skillTagCenter.SetData(m_pData.m_pFirstTag, false), 0, SkillManager.GetSkillAttValue(m_pData.m_pOwner, m_pData.m_pSkill.m_pSkillData, SkillAttType.range, 0));

        m_nDamageTime++;

        m_pDoSkillDamageParam.pDamageCenterPos = m_pDamageCenterPos;
        m_pData.m_pSkill.DOSkillDamge(m_pDoSkillDamageParam, m_pData.m_pFirstTag);
        pLastTag = m_pData.m_pFirstTag;

        // With no candidates, the entity is hidden at once, skipping ToEnd's delay.
        if (szTag.Count == 0)
        {
            End();
            return;
        }
        m_nTagIndex = 1;

        // Moving the first target to index 0 keeps it in the list exactly once and lets the ring
        // search begin at index 1 with the next candidate.
        if (szTag.Contains(m_pData.m_pFirstTag)) szTag.Remove(m_pData.m_pFirstTag);
        szTag.Insert(0, m_pData.m_pFirstTag);

        gameObject.GetGamePlay().m_timer.DelayMilliseconds(100, ToNextTag);
    }

    public void ToNextTag()
    {
        var nCount = szTag.Count;

        // Example: with m_nDamageTime 3, the counter reads 1 after the first target, and bounces
        // continue while it reads 1, 2 or 3.
        if (nCount == 0 || m_nDamageTime > m_pData.m_nDamageTime)
        {
            ToEnd();
            return;
        }

        TargetableObj pTag = null;

        var nTagIndex = m_nTagIndex;
        // Ring search that checks every entry once, starting at m_nTagIndex and wrapping. With 4
        // entries and a start of 3, it checks 3, 0, 1, 2 and takes the first entry that is not
        // destroyed.
        for (int i = 0; i < nCount; i++)
        {
            if (i + m_nTagIndex < nCount) nTagIndex = i + m_nTagIndex;
            else nTagIndex = i + m_nTagIndex - nCount;

            if (!Fun.IsDestroy(szTag[nTagIndex]))
            {
                pTag = szTag[nTagIndex];
                m_nTagIndex = nTagIndex;
                break;
            }
        }

        // Stops when every entry is destroyed or the only live pick is the target just hit, so the
        // chain never hits one target twice in a row.
        if (pTag == null || pTag == pLastTag)
        {
            ToEnd();

            return;
        }
        // The next search starts after the chosen entry. A value equal to the count wraps to 0, so
        // the chain can cycle back to the first target.
        m_nTagIndex++;
        m_pData.m_nTime++;

        var nRate = 0;

        // Type 0 compounds the falloff as (100 - rate)^t / 100^(t-1) with integer truncation; for
        // example, rate 20 gives 80, 64, 51 for t = 1, 2, 3. Other types subtract linearly as 100
        // - rate * t, never below 1, giving 80, 60, 40 for rate 20.
        if (m_pData.m_nDamageChangeType == 0) nRate = (int)((long)Mathf.Pow(100 - m_pData.m_nHitCountRate, m_pData.m_nTime) / (long)Mathf.Pow(100, m_pData.m_nTime - 1));
        else nRate = Mathf.Max(1, 100 - m_pData.m_nHitCountRate * m_pData.m_nTime);

        // Scaled by 100 before being passed on, so 80 becomes 8000.
        nRate *= 100;
        m_pDoSkillDamageParam.nHitCountRate = nRate;
        m_pData.m_pSkill.DOSkillDamge(m_pDoSkillDamageParam, pTag);
        var pTagChar = pTag as Character;
        // Non-character targets are drawn at their own transform.
        m_pObj.AddTag(pTagChar != null ? pTagChar.GetAttachPoint(6) : pTag.transform);
        pLastTag = pTag;
        m_nDamageTime++;

        gameObject.GetGamePlay().m_timer.DelayMilliseconds(100, ToNextTag);
    }

    public void ToEnd()
    {
        // Hiding happens after a one-unit timer delay rather than directly.
        gameObject.GetGamePlay().m_timer.Delay(1, End);
    }

    public void End()
    {
        m_pObj.End();
    }

    protected DoSkillDamageParam m_pDoSkillDamageParam = new DoSkillDamageParam();

}
