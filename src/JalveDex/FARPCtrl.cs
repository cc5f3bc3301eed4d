using System.Collections.Generic;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// A hidden room a player can step into: where each player slot stands in it and faces.
    /// </summary>
    public class FARPCtrl : MonoBehaviour
    {
        public List<Vector4> m_szPlayerPos = new List<Vector4>();

        public Vector3 GetPlayerPartnerPos(int nPos, int nPlayerCid)
        {
            if (m_szPlayerPos.Count == 0) return transform.position;
            return transform.TransformPoint(m_szPlayerPos[Mathf.Clamp(nPos, 0, m_szPlayerPos.Count - 1)]);
        }

        public float GetPlayerPartnerRot(int nPos, int nPlayerCid)
        {
            if (m_szPlayerPos.Count == 0) return transform.eulerAngles.y;
            return m_szPlayerPos[Mathf.Clamp(nPos, 0, m_szPlayerPos.Count - 1)].w + transform.eulerAngles.y;
        }
    }
}
