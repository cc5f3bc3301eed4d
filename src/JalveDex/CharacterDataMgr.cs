using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// A partner's body on the server: where it stands and looks, where the AI aims at it, and its
    /// transfers between rooms.
    /// </summary>
    public class CharacterDataMgr
    {
        private readonly Partner m_pOwner;
        public bool m_bTransfering;
        public CharacterMove characterMove = new CharacterMove();

        public CharacterDataMgr(Partner owner)
        {
            m_pOwner = owner;
        }

        public Transform transform => m_pOwner.transform;

        /// <summary>The point monsters lock on (the partner's chest).</summary>
        public Vector3 GetLockPos() => m_pOwner.transform.position + Vector3.up * (m_pOwner.ModeHeight * 0.5f);

        public void TransferStart()
        {
            m_bTransfering = true;
        }

        public void SetAllPos(Vector3 pos)
        {
            m_pOwner.transform.position = pos;
        }

        public void SetRot(Vector3 euler)
        {
            m_pOwner.transform.rotation = Quaternion.Euler(euler);
        }

        /// <summary>Places the partner (end of a transfer).</summary>
        public void SetAllPosAndRot(Vector3 pos, Vector3 euler)
        {
            m_pOwner.transform.SetPositionAndRotation(pos, Quaternion.Euler(euler));
            m_bTransfering = false;
        }
    }

    /// <summary>The partner's movement state as its client reports it.</summary>
    public class CharacterMove
    {
        public bool IsJump;
        public bool isOnGround = true;
    }
}
