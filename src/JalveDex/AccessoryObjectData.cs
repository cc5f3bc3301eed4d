/*
 * Entity data that also records an owner id, fixed by the constructor and read-only afterward; the
 * transform keeps its defaults.
 */
using UnityEngine;

namespace JalveDex
{
    public class AccessoryObjectData : EntityData
    {
        [SerializeField]
        private int m_OwnerId = 0;

        public AccessoryObjectData(int entityId, int typeId, int ownerId)
            : base(entityId, typeId)
        {
            m_OwnerId = ownerId;
        }

        public int OwnerId
        {
            get
            {
                return m_OwnerId;
            }
        }
    }
}
