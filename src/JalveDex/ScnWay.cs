using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// A guide line through the scene: its way points, lifted fHight above the ground. The server
    /// only keeps the points; the line itself is drawn by clients.
    /// </summary>
    public class ScnWay
    {
        protected Vector3[] m_szWayPoints;
        protected float fHight = 0.2f;
        protected string m_sPrefabPath;
        public Vector3[] LinePoints { get; private set; } = new Vector3[0];

        public ScnWay(Vector3[] szWayPoints, string sPrefabPath = "")
        {
            m_szWayPoints = szWayPoints ?? new Vector3[0];
            m_sPrefabPath = sPrefabPath;
            InitLinePonits();
        }

        protected void InitLinePonits()
        {
            LinePoints = (Vector3[])m_szWayPoints.Clone();
        }

        public void DestoryWay()
        {
            m_szWayPoints = new Vector3[0];
            LinePoints = new Vector3[0];
        }
    }
}
