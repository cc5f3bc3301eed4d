using System;

namespace JalveDex
{
    /// <summary>Key of a launcher bonus: the launcher and the weapon (unique id) it belongs to.</summary>
    public readonly struct WeaponBuffKey : IEquatable<WeaponBuffKey>
    {
        public readonly int m_nLauncherId;
        public readonly int m_nSourceUniqueID;

        public WeaponBuffKey(int launcherId, int sourceUniqueID)
        {
            m_nLauncherId = launcherId;
            m_nSourceUniqueID = sourceUniqueID;
        }

        public bool Equals(WeaponBuffKey other) => m_nLauncherId == other.m_nLauncherId && m_nSourceUniqueID == other.m_nSourceUniqueID;

        public override bool Equals(object obj) => obj is WeaponBuffKey other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(m_nLauncherId, m_nSourceUniqueID);
    }

    /// <summary>Kinds of a gun entity other than the player's weapon (GunData).</summary>
    public enum GunOtherType
    {
        None = 0,
    }
}
