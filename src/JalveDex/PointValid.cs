using System;

namespace JalveDex
{
    /// <summary>
    /// How far from the centre an element's spawn points may lie.
    /// </summary>
    [Serializable]
    public class PointValid
    {
        public float m_fMinDis = 0f;
        public float m_fMaxDis = 100f;
    }
}
