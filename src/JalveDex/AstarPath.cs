/*
 * Draws ground paths from a moving Transform to a target point and refreshes them on a timer.
 * ScnWayMgr keeps each TranScnWay in two lists. Every frame it asks each path to rebuild, then
 * ticks that path's countdown. A rebuild only happens when the countdown is at zero.
 */
using System.Collections.Generic;

using UnityEngine;

namespace JalveDex
{
    public class TranScnWay : ScnWay
    {
        private Vector3 m_pTagPos;
        private Transform m_pStartTran;

        private float m_fIntervalSec = 1; //刷新间隔
        private float m_fNULeftSec = 0; //距离下一次刷新剩余时间

        /// <summary>
        /// The countdown starts at zero, so the first path is built right away in the constructor.
        /// </summary>
        public TranScnWay(Transform pStartTran,Vector3 pTagPos,string sPrefabPath = "") : base(null, sPrefabPath)
        {
            m_pStartTran = pStartTran;
            m_pTagPos = pTagPos;

            UpdateWayPoints();
        }

        public void UpdateWayPoints()
        {
            if (m_fNULeftSec > 0 || m_pStartTran == null) return;
            // The way points are raised by fHight before InitLinePonits runs, so it sees the final
            // points.
            m_szWayPoints = Fun.ListToArrayArray(AIFun.GeNavMeshGroundPathList(m_pStartTran.gameObject.scene.GetPhysicsScene(), m_pStartTran.position, m_pTagPos, 1f, 50f));
            for (int i = 0; i < m_szWayPoints.Length; i++)
                m_szWayPoints[i] += fHight * Vector3.up;

            InitLinePonits();
        }

        public void SetStartTran(Transform pStartTran)
        {
            m_pStartTran = pStartTran;
            // While the countdown is positive this rebuild is skipped, and the new start only
            // takes effect at the next refresh.
            UpdateWayPoints();
        }

        public void SetTagPos(Vector3 pTagPos)
        {
            m_pTagPos = pTagPos;
            UpdateWayPoints();
        }

        /// <summary>
        /// With an interval of 1 and a delta of 0.25, the countdown goes 0→1→0.75→0.5→0.25→0, so
        /// the path rebuilds every fifth frame.
        /// </summary>
        public void UpdateLeftSec(float fLSec)
        {
            //刷新倒计时
            if (m_fNULeftSec <= 0)
                m_fNULeftSec = m_fIntervalSec;
            else
                m_fNULeftSec -= fLSec;
        }
    }

    public class ScnWayMgr : MonoBehaviour
    {
        //移动目标路径
        List<ScnWay> m_szAllWay = new List<ScnWay>();
        List<TranScnWay> m_szAllTranWay = new List<TranScnWay>();

        public TranScnWay CreateTranScnWay(Transform pStartTran, Vector3 pTagPos)
        {
            TranScnWay pTranScnWay = new TranScnWay(pStartTran, pTagPos);
            m_szAllWay.Add(pTranScnWay);
            m_szAllTranWay.Add(pTranScnWay);
            return pTranScnWay;
        }

        //移除路径
        public void RemoveScnWay(ScnWay pScnWay, bool bDestory = true)
        {
            if (pScnWay == null) return;

            m_szAllWay.Remove(pScnWay);
            // A plain ScnWay casts to null, which this list never holds, so nothing is removed
            // from it.
            m_szAllTranWay.Remove(pScnWay as TranScnWay);
            if (bDestory)
                pScnWay.DestoryWay();
        }

        public void ClearWayObj()
        {
            for (int w = 0; w < m_szAllWay.Count; w++)
            {
                var pWay = m_szAllWay[w];
                pWay.DestoryWay();
            }

            m_szAllTranWay.Clear();
            m_szAllWay.Clear();
        }

        void Update()
        {
            for (int w = 0; w < m_szAllTranWay.Count; w++)
            {
                m_szAllTranWay[w].UpdateWayPoints();
                m_szAllTranWay[w].UpdateLeftSec(Time.deltaTime);
            }
        }
    }
}
