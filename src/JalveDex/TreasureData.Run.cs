using UnityEngine;
using UnityEngine.SceneManagement;

namespace JalveDex
{
    /// <summary>
    /// A room chest as the treasure manager builds it: from its table row, placed in the room.
    /// </summary>
    public partial class TreasureData
    {
        public Transform m_pRoot;
        public GamePlay m_pGamePlay;
        public Scene m_pScene;

        public TreasureData(int typeId) : base((int)UID.NextId(), typeId)
        {
        }

        /// <summary>
        /// Where the chest stands and faces (relative to the room root when there is one), its drop
        /// and its row.
        /// </summary>
        public void LoadData(Vector3 pPos, Vector3 pRot, int nDiaoLuo, Transform pRoot, DRCPNTreasure pTreasure, GamePlay pGamePlay, Scene pScene)
        {
            m_pPos = pPos;
            m_pRot = pRot;
            m_nDiaoLuo = nDiaoLuo;
            m_pRoot = pRoot;
            m_pDRCPNTreasure = pTreasure;
            m_pGamePlay = pGamePlay;
            m_pScene = pScene;
            Position = pRoot != null ? pRoot.TransformPoint(pPos) : pPos;
            Rotation = Quaternion.Euler(pRot);
        }
    }
}
