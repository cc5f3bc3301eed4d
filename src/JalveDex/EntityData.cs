/*
 * Holds the serialized identity and transform of a game entity: an id, a type id, position,
 * rotation and scale, plus sound ids, an impulse id and a network id. Subclasses pass the id and
 * type through one of two constructors and may read or replace the transform afterward. Equality
 * and hashing use only the id, type and transform fields.
 */
using System;
using UnityEngine;
namespace JalveDex
{
    [System.Serializable]
    public abstract class EntityData : IEquatable<EntityData>
    {
        [SerializeField]
        private int m_Id = 0;

        [SerializeField]
        private int m_TypeId = 0;

        [SerializeField]
        private Vector3 m_Position = Vector3.zero;

        [SerializeField]
        private Quaternion m_Rotation = Quaternion.identity;

        [SerializeField]
        private Vector3 m_Scale = Vector3.one;

        public EntityData(int id, int typeId, Vector3 pos, Quaternion rot, Vector3 scale)
        {
            m_Id = id;
            m_TypeId = typeId;
            m_Position = pos;
            m_Rotation = rot;
            m_Scale = scale;
        }

        /// <summary>
        /// Position, rotation and scale keep their field initializers here: zero, identity and one.
        /// </summary>
        public EntityData(int entityId, int typeId)
        {
            m_Id = entityId;
            m_TypeId = typeId;
        }
        public int Id
        {
            get
            {
                return m_Id;
            }
        }

        public int TypeId
        {
            get
            {
                return m_TypeId;
            }
        }

        public Vector3 Position
        {
            get
            {
                return m_Position;
            }
            set
            {
                m_Position = value;
            }
        }

        public Quaternion Rotation
        {
            get
            {
                return m_Rotation;
            }
            set
            {
                m_Rotation = value;
            }
        }

        public Vector3 Scale
        {
            get
            {
                return m_Scale;
            }
            set
            {
                m_Scale = value;
            }
        }
        [SerializeField]
        private int[] m_szSounds;

        public int[] Sounds
        {
            get
            {
                return m_szSounds;
            }
            set
            {
                m_szSounds = value;
            }
        }


        public virtual bool Equals(EntityData other)
        {
            // Compares ids, types and transform components; sounds, impulse id and network id are
            // ignored, so two entities that differ only there are equal.
            return m_Id == other.m_Id && m_TypeId == other.m_TypeId && m_Position.Equals(other.m_Position) && m_Rotation.Equals(other.m_Rotation) && m_Scale.Equals(other.m_Scale);
        }

        public override bool Equals(System.Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Requires the exact same runtime type, so a subclass instance never equals a
            // base-typed or differently derived one with matching fields.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((EntityData)obj);
        }

        public override int GetHashCode()
        {
            // Combines the same five fields that Equals compares, so equal entities yield equal
            // hashes.
            return HashCode.Combine(m_Id, m_TypeId, m_Position, m_Rotation, m_Scale);
        }
        /// <summary>
        /// Without SerializeField this private field is not saved by Unity, unlike the private
        /// fields above.
        /// </summary>
        private int m_nGenerateImpulseID;
        public int GenerateImpulseID
        {
            get { return m_nGenerateImpulseID; }
            set { m_nGenerateImpulseID = value; }
        }
        public uint m_nNetID;
    }
}
