/*
 * Reads a build's movement-path row into a BMPInfo: paths in the row are resolved to objects under
 * this component's transform, and stop points become StopInfo entries in row order. LoadCfg keeps
 * one BMPInfo per build and returns false when the build id has no row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BMPCfg : BDCfg {

    [Serializable]
    public class StopInfo
    {
        public Vector3 m_szPos;      //怪物一次读秒停止点
        public Vector3 m_pACPos;
        public List<GameObject> m_szOpenDoor = new List<GameObject>();

        public int m_nACId;
        public int m_nGAId;
        public float m_fStaySec; //停止点停留时间
        public List<Vector3> m_szPOutPos = new List<Vector3>();
        /// <summary>
        /// Each door path is looked up under pTran; a path that is not found adds null, so
        /// m_szOpenDoor stays index-aligned with the row's path list.
        /// </summary>
        public StopInfo(JalveDex.DRCPNBMPCfg.StopInfo pStop, Transform pTran)
        {
            m_szPos = Fun.GetV3(pStop.m_szPos);
            m_pACPos = Fun.GetV3(pStop.m_pACPos);

            m_nACId = pStop.m_nACId;
            m_nGAId = pStop.m_nGAId;
            // m_nBSetId is declared after the constructor but assigned here with the other ids.
            m_nBSetId = pStop.m_nBSetId;
            m_fStaySec = pStop.m_fStaySec;

            for (int i = 0; i < pStop.m_szPOutPos.Count; i++)
            { 
                m_szPOutPos.Add(Fun.GetV3(pStop.m_szPOutPos[i]));
            }

            m_szOpenDoor = new List<GameObject>();

            for (int i = 0; i < pStop.m_szOPDPath.Count; i++)
            {
                m_szOpenDoor.Add(pTran.Find(pStop.m_szOPDPath[i])?.gameObject);
            }

        }

        public int m_nBSetId;        //怪物刷新器 固定2000 其他 仓库1005  可以刷怪物的物体交互
    }

    //NMP模块里，要包含怪物刷新器，和停止点
    [Serializable]
    public class BMPInfo
    {
        public GameObject m_pMPObj;          //刷新着

        public Transform m_pMRoot;           //NMP根节点
        public Transform m_pCRoot;           //相机根节点

        public List<Vector3> m_szPartnerPos = new List<Vector3>();      //场景角色出生点


        public List<StopInfo> m_szAllStop = new List<StopInfo>();    //每个停止点


        public bool m_bRMove;               //是否需要随机相机根节点做NMP 用于随机地图动画
        public bool m_bAutoMove;            //是否进场自动移动

        public float m_fMSpeed;             //移动速度
        public float m_fWPSec;              //靠近怪物停止距离

        public int m_nUBGAId;            //完成怪物停止点BGA
        public int m_nTouchID;         //怪物停止点触碰ID

        public List<int> m_szBring = new List<int>();              //刷新的怪物

        public Vector3 m_pCenter = Vector3.zero;
        public Vector3 m_pSize = Vector3.one;
        public Vector3 m_pRotate = Vector3.zero;


        /// <summary>
        /// Each of the three paths is optional: an empty path leaves its field null, as does one
        /// Transform.Find cannot resolve. m_szBring is the row's own list, assigned by reference.
        /// </summary>
        public BMPInfo(JalveDex.DRCPNBMPCfg pBMP, Transform pTran)
        {
            if (!String.IsNullOrEmpty(pBMP.sMPPath))
                m_pMPObj = pTran.Find(pBMP.sMPPath)?.gameObject;
            if (!String.IsNullOrEmpty(pBMP.sMRPath))
                m_pMRoot = pTran.Find(pBMP.sMRPath);
            if (!String.IsNullOrEmpty(pBMP.sCRPath))
                m_pCRoot = pTran.Find(pBMP.sCRPath);

            m_bRMove = pBMP.m_bRMove;
            m_bAutoMove = pBMP.m_bAutoMove;
            m_fMSpeed = pBMP.m_fMSpeed;
            m_fWPSec = pBMP.m_fWPSec;
            m_nUBGAId = pBMP.m_nUBGAId;
            m_szBring = pBMP.m_szBring;
            m_pCenter = Fun.GetV3(pBMP.m_pCenter);
            m_pSize = Fun.GetV3(pBMP.m_pSize);
            m_pRotate = Fun.GetV3(pBMP.m_pRotate);
            m_nTouchID = pBMP.m_nTouchID;


            for (int i = 0; i < pBMP.m_szPartnerPos.Count; i++)
            {
                m_szPartnerPos.Add(Fun.GetV3(pBMP.m_szPartnerPos[i]));
            }

            // Stop points keep row order and resolve door paths against the same pTran.
            for (int i = 0; i < pBMP.m_szAllStop.Count; i++)
            {
                m_szAllStop.Add(new StopInfo(pBMP.m_szAllStop[i], pTran));
            }


        }

    }

    public List<BMPInfo> m_szAllMP = new List<BMPInfo>();

    /// <summary>
    /// Uses this component's transform as the root for every path lookup.
    /// </summary>
    public override bool LoadCfg(int nBId) {
        if (!JalveDex.DRCPNBMPCfg.m_szDict.TryGetValue(nBId, out var pRow)) return false;
        m_szAllMP = new List<BMPInfo> { new BMPInfo(pRow, transform) };
        return true;
    }

}
