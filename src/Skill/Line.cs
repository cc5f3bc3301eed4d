/*
 * Stretches a line entity from a start transform to a target transform. It is placed at the start,
 * turned to face the end, and its local Z scale is set to the distance between them. OnShow takes
 * the LineData, registers itself with it and works out a hide time. LateUpdate hides the line once
 * that time passes or the start transform is gone, and re-aims it each frame only when following
 * is switched on.
 */
using UnityEngine;
using JalveDex;

/// <summary>
/// 连线实体：从起点挂点拉到目标挂点（跟随目标时每帧更新），持续时间到或被要求时隐藏
/// </summary>
public class Line : GameEntity
{
    private LineData m_pData;
    private float m_fHideTime;

    protected override void OnShow(object userData)
    {
        base.OnShow(userData);
        m_pData = userData as LineData;
        if (m_pData == null) return;
        m_pData.SetEntity(this);
        // Sustain time is in milliseconds, so 1500 hides the line at Time.time + 1.5. A value of
        // zero or less means it never times out.
        m_fHideTime = m_pData.m_nSustaintime > 0 ? Time.time + m_pData.m_nSustaintime * 0.001f : float.MaxValue;
        UpdateLine();
        if (m_pData.m_bToHide) Hide();
    }

    void LateUpdate()
    {
        if (m_pData == null) return;
        if (Time.time >= m_fHideTime || m_pData.m_pStartTrans == null)
        {
            Hide();
            return;
        }
        if (m_pData.m_bFollowTag) UpdateLine();
    }

    private void UpdateLine()
    {
        if (m_pData.m_pStartTrans == null || m_pData.m_pTagTrans == null) return;
        Vector3 start = m_pData.m_pStartTrans.position;
        Vector3 end = m_pData.m_pTagTrans.position;
        transform.position = start;
        transform.localScale = new Vector3(1, 1, Vector3.Distance(start, end));
        if (end != start) transform.rotation = Quaternion.LookRotation(end - start);
    }

    public void Hide()
    {
        m_pData = null;
        GameManager.ResEntityLoader.HideEntity(this);
    }
}
