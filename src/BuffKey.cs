/*
 * Value key that pairs a buff ID with a unique ID. Two keys are equal only when both integers
 * match, and the hash combines both, so the key works in hash-based collections.
 */
using System;

public struct BuffKey : IEquatable<BuffKey>
{
    public int m_nBuffID;

    public int m_nUniqueID;

    public BuffKey(int nBuffID, int nUniqueID)
    {
        this.m_nBuffID = nBuffID;
        this.m_nUniqueID = nUniqueID;
    }

    public bool Equals(BuffKey other)
    {
        return this.m_nBuffID == other.m_nBuffID && this.m_nUniqueID == other.m_nUniqueID;
    }

    public override bool Equals(object obj)
    {
        bool result;
        // Any object that is not a BuffKey, including null, compares unequal.
        if (obj is BuffKey)
        {
            BuffKey key = (BuffKey)obj;
            result = this.Equals(key);
        }
        else
        {
            result = false;
        }
        return result;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine<int, int>(this.m_nBuffID, this.m_nUniqueID);
    }
}
