/*
 * Selects skill targets inside one game room. SkillTagFrom captures the searcher's position,
 * facing and side. SkillTagCenter can move the search origin, and TagExtentParam can override the
 * distance band and the height. GetTag reads a DRCPNSkillTarget config, filters every live unit in
 * the room by side, height and shape, orders the rest by distance or HP or shuffles them, and
 * keeps the first N. The manager's lists are shared buffers reused between calls, while each call
 * returns a new result list.
 */
using System.Collections.Generic;
using UnityEngine;
using JalveDex;

/// <summary>
/// 找目标的出发者：位置朝向、阵营、技能
/// </summary>
public class SkillTagFrom
{
    public Vector3 m_pPos;
    public Quaternion m_pRot = Quaternion.identity;
    public Vector3 m_pForward = Vector3.forward;
    public Vector3 m_pRight = Vector3.right;
    public ForceType m_nForce;
    public SkillBase m_pSkill;
    public TargetableObj m_pObj;

    /// <summary>
    /// Takes a snapshot of the object's transform at call time. With a null object, only the object
    /// and the skill are set; the previous position, facing and side stay.
    /// </summary>
    public SkillTagFrom SetData(TargetableObj obj, SkillBase skill = null)
    {
        m_pObj = obj;
        m_pSkill = skill;
        if (obj != null)
        {
            m_pPos = obj.transform.position;
            m_pRot = obj.transform.rotation;
            m_pForward = obj.transform.forward;
            m_pRight = obj.transform.right;
            m_nForce = obj.GetForceType();
        }
        return this;
    }

    public SkillTagFrom SetData(ForceType force, Vector3 pos, Vector3 forward, Vector3 right, Quaternion rot, SkillBase skill, TargetableObj obj)
    {
        m_nForce = force;
        m_pPos = pos;
        m_pForward = forward;
        m_pRight = right;
        m_pRot = rot;
        m_pSkill = skill;
        m_pObj = obj;
        return this;
    }
}

/// <summary>
/// 找目标的中心（不设时以出发者为中心）
/// </summary>
public class SkillTagCenter
{
    /// <summary>
    /// Set to true once a position or an object is given. GetTag uses the center only when this is
    /// true.
    /// </summary>
    public bool m_bHas;
    public Vector3 m_pPos;
    public Vector3 m_pForward = Vector3.forward;
    public Vector3 m_pRight = Vector3.right;
    public Quaternion m_pRot = Quaternion.identity;
    public TargetableObj m_pObj;
    public bool m_bIncludeObj;

    public SkillTagCenter SetData(Vector3 pos)
    {
        m_bHas = true;
        m_pPos = pos;
        // A position-only center has no object, so no unit is excluded as the center. The previous
        // facing is kept unless the four-argument overload sets it.
        m_pObj = null;
        return this;
    }

    public SkillTagCenter SetData(Vector3 pos, Vector3 forward, Vector3 right, Quaternion rot)
    {
        SetData(pos);
        m_pForward = forward;
        m_pRight = right;
        m_pRot = rot;
        return this;
    }

    /// <summary>
    /// 以目标为中心；bIncludeObj 为 false 时不选中心目标本身
    /// </summary>
    public SkillTagCenter SetData(TargetableObj obj, bool bIncludeObj)
    {
        // A null object clears m_bHas, so the search falls back to the searcher's own position.
        m_bHas = obj != null;
        m_pObj = obj;
        m_bIncludeObj = bIncludeObj;
        if (obj != null)
        {
            m_pPos = obj.transform.position;
            m_pForward = obj.transform.forward;
            m_pRight = obj.transform.right;
            m_pRot = obj.transform.rotation;
        }
        return this;
    }
}

/// <summary>
/// 额外的范围：环形 [m_szExtentDis[0], m_szExtentDis[1]]（厘米）和高度
/// </summary>
public class TagExtentParam
{
    public class Extent
    {
        public int m_nType;
        public int m_nAngle;
        public int[] m_szExtentDis;
        public int m_nHeight;
    }

    public Extent m_pExtent = new Extent();

    public TagExtentParam(int nType, int nAngle, int[] szExtentDis, int nHeight)
    {
        m_pExtent.m_nType = nType;
        m_pExtent.m_nAngle = nAngle;
        m_pExtent.m_szExtentDis = szExtentDis;
        m_pExtent.m_nHeight = nHeight;
    }
}

/// <summary>
/// 房间内的目标选择：按 DRCPNSkillTarget 的阵营、形状、距离、数量和排序挑出目标
/// </summary>
public class SkillTargetMgr
{
    public const int TAG_ENEMY = 1;
    public const int TAG_FRIEND = 2;
    public const int TAG_SELF = 3;
    public const int TAG_FRIEND_NOT_SELF = 4;

    public const int SHAPE_CIRCLE = 0;
    public const int SHAPE_SECTOR = 1;
    public const int SHAPE_RECT = 2;

    private readonly GamePlay m_gamePlay;
    /// <summary>
    /// Reused buffers. GetAllTag returns m_szAllTag itself, so its contents change on the next
    /// call.
    /// </summary>
    private readonly List<TargetableObj> m_szAllTag = new List<TargetableObj>();
    private readonly List<KeyValuePair<float, TargetableObj>> m_szSort = new List<KeyValuePair<float, TargetableObj>>();

    public SkillTargetMgr(GamePlay gamePlay)
    {
        m_gamePlay = gamePlay;
    }

    /// <summary>
    /// 房间里的所有单位
    /// </summary>
    public List<TargetableObj> GetAllTag()
    {
        m_szAllTag.Clear();
        m_szAllTag.AddRange(TargetableObj.GetAll(m_gamePlay));
        return m_szAllTag;
    }

    /// <summary>
    /// These overloads all forward to the full GetTag. A max number of 0 means the config's count,
    /// an extent rate of 0 adds nothing, and a default aim context is passed.
    /// </summary>
    public List<TargetableObj> GetTag(SkillTagFrom from, int nCfgId)
        => GetTag(from, nCfgId, null, 0f, 0, null, default, 0);

    public List<TargetableObj> GetTag(SkillTagFrom from, int nCfgId, int nMaxNum)
        => GetTag(from, nCfgId, null, 0f, nMaxNum, null, default, 0);

    public List<TargetableObj> GetTag(SkillTagFrom from, int nCfgId, float fExtentRate, int nMaxNum)
        => GetTag(from, nCfgId, null, fExtentRate, nMaxNum, null, default, 0);

    public List<TargetableObj> GetTag(SkillTagFrom from, int nCfgId, SkillTagCenter center)
        => GetTag(from, nCfgId, center, 0f, 0, null, default, 0);

    public List<TargetableObj> GetTag(SkillTagFrom from, int nCfgId, int nMaxNum, SkillTagCenter center)
        => GetTag(from, nCfgId, center, 0f, nMaxNum, null, default, 0);

    public List<TargetableObj> GetTag(SkillTagFrom from, int nCfgId, SkillTagCenter center, int nMaxNum, int nAddDis)
        => GetTag(from, nCfgId, center, 0f, nMaxNum, null, default, nAddDis);

    public List<TargetableObj> GetTag(SkillTagFrom from, int nCfgId, SkillTagCenter center, TagExtentParam extent)
        => GetTag(from, nCfgId, center, 0f, 0, null, default, 0, extent);

    /// <summary>
    /// fExtentRate：距离加成比例(距离 ×(1+rate))；nMaxNum：0 用配置；szIgnore：排除的目标；nAddDis：距离加成(厘米)
    /// </summary>
    public List<TargetableObj> GetTag(SkillTagFrom from, int nCfgId, SkillTagCenter center, float fExtentRate, int nMaxNum, List<TargetableObj> szIgnore, SkillAimContext aimContext, int nAddDis, TagExtentParam extent = null)
    {
        // A new list is made on each call; it is empty when the config or the searcher is missing.
        var result = new List<TargetableObj>();
        var cfg = DRCPNSkillTarget.Get(nCfgId);
        if (cfg == null || from == null) return result;

        Vector3 pos = from.m_pPos;
        Vector3 forward = from.m_pForward;
        Vector3 right = from.m_pRight;
        // Facing is chosen in this order: an explicit center's position and facing first, then the
        // aim direction, then the searcher's own facing.
        if (center != null && center.m_bHas)
        {
            pos = center.m_pPos;
            forward = center.m_pForward;
            right = center.m_pRight;
        }
        else if (aimContext.TryGetForward(out var aimForward))
        {
            forward = aimForward;
            // right is rebuilt as up × forward, so it stays perpendicular to the aim on the
            // horizontal plane.
            right = Vector3.Cross(Vector3.up, forward).normalized;
        }
        forward.y = 0;
        // Facing is flattened. A vertical or zero facing falls back to world forward.
        forward = forward == Vector3.zero ? Vector3.forward : forward.normalized;

        // 不配距离时不限距离
        float maxDis = cfg.m_nDis > 0 ? (cfg.m_nDis * (1 + fExtentRate) + nAddDis) * 0.01f : float.MaxValue;
        float minDis = 0f;
        // Config distances are in centimetres: m_nDis 500, rate 0.2 and nAddDis 40 give
        // (600+40)*0.01 = 6.4 units. An extent with at least two distances replaces both bounds
        // and ignores the rate and the bonus.
        if (extent != null && extent.m_pExtent.m_szExtentDis != null && extent.m_pExtent.m_szExtentDis.Length >= 2)
        {
            minDis = extent.m_pExtent.m_szExtentDis[0] * 0.01f;
            maxDis = extent.m_pExtent.m_szExtentDis[1] * 0.01f;
        }
        // The height band is also in centimetres; 0 or less turns the vertical check off.
        float height = (extent != null ? extent.m_pExtent.m_nHeight : cfg.m_nExtentHeight) * 0.01f;

        // Holds (sort key, unit) pairs; it is cleared and refilled on each call.
        m_szSort.Clear();
        foreach (var tag in GetAllTag())
        {
            if (Fun.IsDeath(tag) || (szIgnore != null && szIgnore.Contains(tag))) continue;
            // The center object is skipped unless it was asked to be included.
            if (center != null && center.m_pObj == tag && !center.m_bIncludeObj) continue;
            if (!CheckForce(cfg.m_nTagType, from, tag)) continue;
            Vector3 offset = tag.transform.position - pos;
            if (height > 0 && Mathf.Abs(offset.y) > height) continue;
            offset.y = 0;
            float dis = offset.magnitude;
            // TAG_SELF skips the shape test, because CheckForce has already limited it to the
            // searcher itself.
            if (cfg.m_nTagType != TAG_SELF && !InShape(cfg, offset, dis, minDis, maxDis, forward, right)) continue;
            m_szSort.Add(new KeyValuePair<float, TargetableObj>(GetSortValue(cfg.m_nOrderType, tag, dis), tag));
        }
        // A Fisher–Yates shuffle gives a random order; NONE keeps the room's order.
        if (cfg.m_nOrderType == SkillConditionType.SUIJI)
        {
            for (int i = m_szSort.Count - 1; i > 0; i--)
            {
                int j = Random.Range(0, i + 1);
                (m_szSort[i], m_szSort[j]) = (m_szSort[j], m_szSort[i]);
            }
        }
        else if (cfg.m_nOrderType != SkillConditionType.NONE)
        {
            // Ascending keys put the nearest units, or those with the lowest HP or lowest HP
            // ratio, first.
            m_szSort.Sort((a, b) => a.Key.CompareTo(b.Key));
        }
        // A positive nMaxNum overrides the config. If both are 0 or less, every candidate is kept.
        int max = nMaxNum > 0 ? nMaxNum : cfg.m_nMaxNum;
        for (int i = 0; i < m_szSort.Count && (max <= 0 || result.Count < max); i++)
            result.Add(m_szSort[i].Value);
        return result;
    }

    private static bool CheckForce(int nTagType, SkillTagFrom from, TargetableObj tag)
    {
        switch (nTagType)
        {
            // Enemy means any side other than the searcher's. Tag types not listed here accept
            // every unit.
            case TAG_ENEMY: return tag.GetForceType() != from.m_nForce;
            case TAG_FRIEND: return tag.GetForceType() == from.m_nForce;
            case TAG_SELF: return tag == from.m_pObj;
            case TAG_FRIEND_NOT_SELF: return tag.GetForceType() == from.m_nForce && tag != from.m_pObj;
            default: return true;
        }
    }

    private static bool InShape(DRCPNSkillTarget cfg, Vector3 offset, float dis, float minDis, float maxDis, Vector3 forward, Vector3 right)
    {
        switch (cfg.m_nShape)
        {
            case SHAPE_SECTOR:
                if (dis < minDis || dis > maxDis) return false;
                // A sector requires the distance band and an angle within half the configured
                // angle on either side of facing, so angle 90 accepts units up to 45 degrees off.
                // A unit exactly at the center always passes.
                return dis <= 0.0001f || Vector3.Angle(forward, offset) <= cfg.m_nAngle * 0.5f;
            case SHAPE_RECT:
                // A rectangle runs forward from the origin along facing, between minDis and
                // maxDis. m_nWidth is the full width in centimetres, so 0.005 turns it into a half
                // width in units; for example, 200 gives ±1 unit.
                float along = Vector3.Dot(offset, forward);
                float side = Vector3.Dot(offset, right);
                return along >= minDis && along <= maxDis && Mathf.Abs(side) <= cfg.m_nWidth * 0.005f;
            default:
                // Any other shape is a ring between minDis and maxDis.
                return dis >= minDis && dis <= maxDis;
        }
    }

    private static float GetSortValue(int nOrderType, TargetableObj tag, float dis)
    {
        var attr = tag.m_TargetableObjectData?.m_pAttr;
        switch (nOrderType)
        {
            case SkillConditionType.NOW_HP_NUM_MIN:
                // A unit without attribute data gets key 0 and so sorts first.
                return attr != null ? attr.m_nHp : 0;
            case SkillConditionType.NOW_HP_RATE_MIN:
                return attr != null && attr.m_nMaxHp > 0 ? (float)attr.m_nHp / attr.m_nMaxHp : 0;
            default:
                return dis;
        }
    }
}
