/*
 * Holds a build's teleport exits loaded from its DRCPNBTransCfg row and turns stored offsets into
 * world positions through a parent transform. CheckGameAreaId tells whether a game area id belongs
 * to any exit, and OnDrawGizmos shows each exit's check sphere in the Unity editor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using JalveDex;

public class BuildTransferConfig: BDCfg
{


/// <summary>
/// An exit with no parent is drawn at the world origin, since GetCheckPos returns Vector3.zero
/// then.
/// </summary>
private void OnDrawGizmos()
{
    Gizmos.color = Color.red;
    for (int i = 0; i < m_szTransCfgs.Count; ++i)
    {
        Gizmos.DrawWireSphere(m_szTransCfgs[i].GetCheckPos(), m_szTransCfgs[i].radius);
    }
}

  public bool CheckGameAreaId(int nGameAreaId,int nBSvrId)
  {
      // If the owning game says this server build ignores unlock logic, every id passes; otherwise
      // an id passes only when some exit has that GameAreaId.
      if (GamePlay.GetOwner(gameObject).m_game.BFunIngoreUnlockLogic(nBSvrId))
      {
          return true;
      }
    for (int i = 0; i < m_szTransCfgs.Count; i++)
    {
      if (nGameAreaId == m_szTransCfgs[i].GameAreaId)
      {
        return true;
      }
    }

    return false;
  }

  [Serializable]
  public class TransferConfig
  {
       
    [Header("交互ID")]
    public int m_nTouchID;

    [Header("父节点对象")]
    public Transform m_pParent;
    

    [Header("要传送到的点(建筑相对坐标)")]
    public List<Vector3> TransferPosList = new List<Vector3>();
    [Header("要传送后的朝向")]
    public List<Vector3> TransferRotList = new List<Vector3>();

    [Header("检测中心点")]
    public Vector3 CheckPos = Vector3.zero;
    [Header("检测半径")]
    public float radius = 10;

    [Header("检测交互ID")]
    public int GameAreaId = 0;
    [Header("传送完成后，要锁的门ID")]
    public int LockDoorId = -1;

    [Header("是否使用世界坐标")]
    public bool IsWorldPos = false;

    [Header("默认延时传送")]
    public int m_nTransferDelayed = 2000;

    [Header("是否播放特效")]
    public bool m_bShowEffect = true;

    /// <summary>
    /// m_nTransferDelayed and m_bShowEffect keep their defaults. A parent path equal to pTran's own
    /// name selects pTran itself, because Transform.Find only searches below it.
    /// </summary>
    public TransferConfig(DRCPNBTransCfg pCfgData,Transform pTran)
    {
            for (int i = 0; i < pCfgData.TransferPosList.Count; i++)
            {
                TransferPosList.Add(Fun.GetV3(pCfgData.TransferPosList[i]));
            }
            for (int i = 0; i < pCfgData.TransferRotList.Count; i++)
            {
                TransferRotList.Add(Fun.GetV3(pCfgData.TransferRotList[i]));
            }
            CheckPos = Fun.GetV3(pCfgData.CheckPos);
            radius = pCfgData.radius;
            GameAreaId = pCfgData.GameAreaId;
            LockDoorId = pCfgData.LockDoorId;
            if (!String.IsNullOrEmpty(pCfgData.sParentPath))
            {
                if (pTran.transform.name == pCfgData.sParentPath)
                {
                    m_pParent = pTran;
                }
                else
                {
                    m_pParent = pTran.Find(pCfgData.sParentPath);
                }
            }
            IsWorldPos = pCfgData.IsWorldPos;
    }

    public Vector3 GetPos(int index)
    {
        if (IsWorldPos)
        {
            return TransferPosList[index];
        }
        // index must be valid for TransferPosList, and local offsets need m_pParent set.
        return m_pParent.TransformPoint(TransferPosList[index]); 
    }
    public Vector3 GetRot(int index)
    {
      // A missing rotation yields zero; local ones add the parent's localEulerAngles
      // componentwise, so (0, 90, 0) plus stored (0, 30, 0) gives (0, 120, 0).
      if (TransferRotList.Count <= index)
        return Vector3.zero;

      if (IsWorldPos)
      {
        return TransferRotList[index];
      }
      else
          return m_pParent.localEulerAngles + TransferRotList[index];
    }
    public Vector3 GetCheckPos()
    {
      // The check position is treated as parent-relative whatever IsWorldPos says.
      if (m_pParent != null)
        return m_pParent.TransformPoint(CheckPos);
      return Vector3.zero;
    }


  }

  public List<TransferConfig> m_szTransCfgs = new List<TransferConfig>();

  /// <summary>
  /// The build's exits come from its DRCPNBTransCfg row; the parent path is looked up under this
  /// object.
  /// </summary>
  public override bool LoadCfg(int nBId)
  {
    if (!DRCPNBTransCfg.m_szDict.TryGetValue(nBId, out var pRow)) return false;
    // The touch id is set by the object initializer after the constructor runs.
    m_szTransCfgs = new List<TransferConfig> { new TransferConfig(pRow, transform) { m_nTouchID = pRow.m_nTouchID } };
    return true;
  }
}
