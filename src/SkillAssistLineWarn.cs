/*
 * Draws a curved guide line with a LineRenderer from a point fixed to the owning partner's model
 * toward a target point. SetWarnSize reads six offsets and a width from the warn config, then
 * styles the renderer found on the given object; SetData from the base class must run first
 * because the start point comes from the owner transform. OnDestroy stops further updates and
 * empties the line.
 */
using System.Collections.Generic;
using UnityEngine;
using JalveDex;

public class SkillAssistLineWarn : WarnShapeBase, SetWarnShape
{
    private LineRenderer m_pLine;
    private Vector3 m_nCenterPosOffset;
    private string m_sRendererMaterialPath = "Assets/JalveDex/Res/Arts/Common/Material/mat_common_AssistLine.mat";
    private float m_fLineWidth = 0.05f;
    private bool m_bIsDestroy = false;
    private TargetableObj m_pOwner;
    private int[] posParam;
    private Vector3 m_nEndPos;
    
    public void SetWarnSize(DRCPNSkillWarnArea areaCfg, GameObject obj)
    {
        posParam = areaCfg.m_szWarnTypeParam;
        // Entries 0 to 2 give the start offset and 3 to 5 the curve's control offset, all in
        // hundredths.
        if (posParam.Length < 6)
        {
            Fun.LNErr("当前辅助线参数配置有误，请检查配表长度是否够6");
            return;
        }
        
        if (areaCfg.m_szExtraParam.Length <= 0)
        {
            Fun.LNErr("当前技能预警区域没有配置辅助线宽度");
        }
        else
        {
            // Width is also in hundredths: 5 gives 0.05, matching the default kept when no value
            // is configured.
            m_fLineWidth = areaCfg.m_szExtraParam[0] * 0.01f;
        }
        
        m_bIsDestroy = false;
        
        m_nEndPos = obj.transform.position;
        m_nCenterPosOffset = new Vector3(posParam[3] * 0.01f, posParam[4] * 0.01f, posParam[5] * 0.01f);
        
        SetLineInfo(obj);
    }

    private void SetLineInfo(GameObject obj)
    {
        m_pLine = obj.GetComponent<LineRenderer>();
        if (m_pLine == null)
        {
            Fun.LNErr("当前辅助线配置的实体对象没有LineRenderer组件");
            return;
        }
        SetLineStyle(m_pLine);
        
        //初始化辅助线的坐标
        SetSize(m_nEndPos, true);
    }

    private void SetLineStyle(LineRenderer line)
    {
        line.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; 
        line.startWidth = m_fLineWidth;
        line.endWidth = m_fLineWidth;
        line.textureMode = LineTextureMode.Tile;
    }

    //世界坐标系下起始位置
    private Vector3 GetStartPos(int[] param)
    {
        // The offset is rotated by the owner, so param (0, 100, 50) puts the start 1 up and 0.5
        // ahead of the model.
        Vector3 worldStartPos = (m_pOwnerTrans.position + m_pOwnerTrans.rotation * 
            new Vector3(param[0] * 0.01f, param[1] * 0.01f, param[2] * 0.01f));
        return worldStartPos;
    }

    private List<UnityEngine.Vector3> SpawnPoint(
        Vector3 startPos, 
        Vector3 centerPos,
        Vector3 endPos)
    {
        List<UnityEngine.Vector3> points = new List<UnityEngine.Vector3>();
        // About a hundred samples; whether t = 1 itself is reached depends on float rounding of
        // the repeated 0.01 steps.
        for (float t = 0; t <= 1; t += 0.01f)
        {
            Vector3 point = CalculateBezierPoint(t, startPos, centerPos, endPos);
            points.Add(point);
        }
        return points;   
    }

    public void SetSize(UnityEngine.Vector3 pos, bool isSuccess)
    {
        if (m_bIsDestroy)
            return;
    }

    public void OnDestroy()
    {
        m_bIsDestroy = true;
        if (m_pLine != null)
        {
            m_pLine.positionCount = 0;
            m_pLine = null;
        }
    }
    
    /// <summary>
    /// Quadratic Bezier: at t = 0.5 the point is 0.25 p0 + 0.5 p1 + 0.25 p2, pulled toward the
    /// control point.
    /// </summary>
    Vector3 CalculateBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;
    
        Vector3 point = uu * p0;
        point += 2 * u * t * p1;
        point += tt * p2;
    
        return point;
    }
}
