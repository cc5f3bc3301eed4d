/*
 * Entity data for an item placed on the map, tied to a drop id. It can be built from explicit
 * transform values, from a fresh serial id alone, or from a drop record whose position and yaw it
 * copies. Two instances are equal only when their runtime types, drop ids and shared entity fields
 * all match.
 */
using System;
using UnityEngine;

namespace JalveDex
{
    [System.Serializable]
    public class MapItemData : EntityData, IEquatable<MapItemData>
    {
        public int m_nDropId;
        public int m_nItemId;
        public int m_nDropItemID;
        public MapItemData(int id, int typeID, Vector3 pos, Quaternion rot, Vector3 scale, int dropID) : base(id, typeID, pos, rot, scale)
        {
            m_nDropId = dropID;
        }
        public MapItemData() : base(GameManager.Entity.GenerateSerialId(), -1)
        {

        }
        public MapItemData(DropItemData m_pDropItemData, Vector3 pModelScale, int nTypeId) : base(EntityExtension.GenerateSerialId(GameManager.Entity), nTypeId)
        {
            m_nDropId = m_pDropItemData.m_nDropId;
            Position = m_pDropItemData.m_pMovePos;
            // m_nRot is applied as degrees about the Y axis, so 90 turns the item a quarter turn;
            // scale stays at its default of one.
            Rotation = Quaternion.Euler(0, m_pDropItemData.m_nRot, 0);
        }
        public bool Equals(MapItemData other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return m_nDropId == other.m_nDropId && base.Equals(other);
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            if (obj.GetType() != GetType())
                return false;
            return Equals((MapItemData)obj);
        }

        /// <summary>
        /// Hashing on the drop id alone stays consistent with Equals, since equal items always
        /// share a drop id.
        /// </summary>
        public override int GetHashCode()
        {
            return m_nDropId;
        }
    }
}
