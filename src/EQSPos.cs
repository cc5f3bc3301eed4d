/*
 * Holds a candidate position with its index and score; the comparer orders candidates by
 * descending score, so after sorting the best one comes first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// EQS保存点
/// </summary>
public class EQSPos
{
    public int m_nIndex;//index
    public float m_nValue;//分数
    public Vector3 m_vPos;//参考位置
    public Vector3 m_BasePos;//最初位置

    public EQSPos(int nIndex, Vector3 vPos)
    {
        m_nIndex = nIndex;
        m_vPos = vPos;
    }

    //对他们打分
    public void OnSetSocre(float fScore)
    {
        m_nValue = fScore;
    }
}

public class EqslComparerDis : IComparer<EQSPos>
{
    public int Compare( EQSPos x,  EQSPos y)
    {

        // Comparing y against x reverses the usual order, so scores 3, 7, 5 sort as 7, 5, 3.
        return y.m_nValue.CompareTo(x.m_nValue);//从大到小排序
    }
}
