using UnityEngine;

/// <summary>
/// Vector helpers beside UnityQuaternionExtensions.
/// </summary>
public static class UnityVectorExtensions
{
    const float Epsilon = 0.0001f;

    public static bool AlmostZero(this Vector3 v)
    {
        return v.sqrMagnitude < Epsilon * Epsilon;
    }

    /// <summary>
    /// Removes the part of the vector along planeNormal, which must be normalized.
    /// </summary>
    public static Vector3 ProjectOntoPlane(this Vector3 vector, Vector3 planeNormal)
    {
        return vector - Vector3.Dot(vector, planeNormal) * planeNormal;
    }

    /// <summary>
    /// Angle from vA to vB in degrees, negative when the turn runs clockwise about refNormal.
    /// </summary>
    public static float SignedAngle(this Vector3 vA, Vector3 vB, Vector3 refNormal)
    {
        float angle = Vector3.Angle(vA, vB);
        return Vector3.Dot(Vector3.Cross(vA, vB), refNormal) < 0 ? -angle : angle;
    }
}
