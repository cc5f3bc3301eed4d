/*
 * Partner entity data built with a generated serial id and type id 1001. It holds the starting
 * position and the connected UI.
 */
using GHGameKit;
using UnityEngine;


namespace JalveDex
{
    public class PartnerBaseData : EntityData
    {
        public IPartnerBase m_pCtrlUI = null;

        public PartnerBaseData(Vector3 pos, IPartnerBase pConnectUI) : base(EntityExtension.GenerateSerialId(GameManager.Entity), 1001)
        {
            Position = pos;
            m_pCtrlUI = pConnectUI;
        }
    }
}
