using System;
using UnityEngine;

/// <summary>
/// A world position as it travels over the network (NetworkPosSerializer); equal when the vectors are equal.
/// </summary>
public struct NetworkPos : IEquatable<NetworkPos>
{
    public Vector3 m_vec;

    public NetworkPos(Vector3 vec)
    {
        m_vec = vec;
    }

    public static explicit operator Vector3(NetworkPos pos) => pos.m_vec;

    public static bool operator ==(NetworkPos a, NetworkPos b) => a.m_vec == b.m_vec;

    public static bool operator !=(NetworkPos a, NetworkPos b) => !(a == b);

    public bool Equals(NetworkPos other) => this == other;

    public override bool Equals(object obj) => obj is NetworkPos other && this == other;

    public override int GetHashCode() => m_vec.GetHashCode();
}
