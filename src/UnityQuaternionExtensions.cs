using UnityEngine;
/// <summary>
/// Static helpers for rotations: interpolating about a reference up, normalizing, and converting
/// between a rotation and camera-style pitch and yaw. GetCameraRotationToTarget yields x pitch and
/// y yaw in degrees, the same layout that ApplyCameraRotation takes.
/// </summary>
public static class UnityQuaternionExtensions
{
    public static Quaternion SlerpWithReferenceUp(Quaternion qA, Quaternion qB, float t, Vector3 up)
    {
        Vector3 refA = (qA * Vector3.forward).ProjectOntoPlane(up);
        Vector3 refB = (qB * Vector3.forward).ProjectOntoPlane(up);
        // The reference frame comes from qA's forward flattened onto the plane normal to up. If
        // either forward is parallel to up, that flattening vanishes, so a plain Slerp is used.
        if (refA.AlmostZero() || refB.AlmostZero())
            return Quaternion.Slerp(qA, qB, t);
        Quaternion refRot = Quaternion.LookRotation(refA, up);
        Quaternion invRefRot = Quaternion.Inverse(refRot);
        Quaternion relA = invRefRot * qA;
        Quaternion relB = invRefRot * qB;

        // Slerp taking -180->180 jump into account
        Vector3 euler1 = relA.eulerAngles;
        Vector3 euler2 = relB.eulerAngles;
        // Both rotations are expressed relative to that frame, and each Euler angle is blended
        // with LerpAngle, which takes the shorter way round: 350 to 10 degrees passes through 0.
        return refRot * Quaternion.Euler(Mathf.LerpAngle(euler1.x, euler2.x, t),
          Mathf.LerpAngle(euler1.y, euler2.y, t),
          Mathf.LerpAngle(euler1.z, euler2.z, t));
    }
    public static Quaternion Normalized(this Quaternion q)
    {
        var v = new Vector4(q.x, q.y, q.z, q.w).normalized;
        return new Quaternion(v.x, v.y, v.z, v.w);
    }
    public static Vector2 GetCameraRotationToTarget(this Quaternion orient, Vector3 lookAtDir, Vector3 worldUp)
    {
        if (lookAtDir.AlmostZero())
            return Vector2.zero;
        // Work in camera-local space
        Quaternion invRot = Quaternion.Inverse(orient);
        Vector3 localUp = invRot * worldUp;
        lookAtDir = invRot * lookAtDir;
        // Figure out y angle (simple)
        float angleY = 0;
        Vector3 lookH = lookAtDir.ProjectOntoPlane(localUp);
        if (!lookH.AlmostZero())
        {
            Vector3 fwdH = Vector3.forward.ProjectOntoPlane(localUp);
            if (fwdH.AlmostZero())
            {
                // When local forward is parallel to local up, down or up projected onto the plane
                // stands in as the horizontal reference.
                fwdH = Vector3.Dot(Vector3.forward, localUp) > 0
                    ? Vector3.down.ProjectOntoPlane(localUp)
                    : Vector3.up.ProjectOntoPlane(localUp);
            }
            angleY = fwdH.SignedAngle(lookH, localUp);
        }
        // Get local right
        Quaternion rotY = Quaternion.AngleAxis(angleY, localUp);
        // Figure out x angle (harder)
        float angleX = (rotY * Vector3.forward).SignedAngle(lookAtDir, rotY * Vector3.right);
        return new Vector2(angleX, angleY);
    }

    public static Quaternion ApplyCameraRotation(this Quaternion orient, Vector2 rot, Vector3 worldUp)
    {
        // Dislike rolling, prefer yawing in world space
        Quaternion rotX = Quaternion.AngleAxis(rot.x, Vector3.right);
        // Yaw is premultiplied about worldUp and pitch is postmultiplied about local right, so no
        // roll about forward is introduced.
        return Quaternion.AngleAxis(rot.y, worldUp) * orient * rotX;
    }
}
