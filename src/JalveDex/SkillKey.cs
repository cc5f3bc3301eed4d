/*
 * Identifies a skill instance by a skill ID plus a unique ID. Value equality over both fields lets
 * it serve as a dictionary or set key, and Mirror writer and reader extensions let it be sent in
 * network messages.
 */
using Mirror;
using System;

namespace JalveDex
{
    public struct SkillKey : IEquatable<SkillKey>
    {
        public int m_nSkillID;
        public int m_nUniqueID;

        public SkillKey(int nSkillID, int nUniqueID)
        {
            m_nSkillID = nSkillID;
            m_nUniqueID = nUniqueID;
        }

        public bool Equals(SkillKey other)
        {
            return m_nSkillID == other.m_nSkillID && m_nUniqueID == other.m_nUniqueID;
        }

        public override bool Equals(object obj)
        {
            return obj is SkillKey other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(m_nSkillID, m_nUniqueID);
        }

        /// <summary>
        /// A plain int converts with unique ID 0, so 5 equals new SkillKey(5, 0).
        /// </summary>
        public static implicit operator SkillKey(int skillID)
        {
            return new SkillKey
            {
                m_nSkillID = skillID,
                m_nUniqueID = 0
            };
        }
    }

    public static class SkillKeySerializer
    {
        public static void WriteSkillKey(this NetworkWriter writer, SkillKey data)
        {
            // The field order must match ReadSkillKey; both use variable-length ints, so small
            // values take fewer bytes.
            writer.WriteVarInt(data.m_nSkillID);
            writer.WriteVarInt(data.m_nUniqueID);
        }

        public static SkillKey ReadSkillKey(this NetworkReader reader)
        {
            var data = new SkillKey
            {
                m_nSkillID = reader.ReadVarInt(),
                m_nUniqueID = reader.ReadVarInt()
            };
            return data;
        }
    }
}
