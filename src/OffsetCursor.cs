/*
 * Static helpers that raise the aim point above screen centre by a fraction of screen height and
 * turn that pixel offset into angles or rotated directions.
 */
using UnityEngine;

/// <summary>
/// offset fire begin position from shooter's main camera
/// to crosshair position
/// </summary>
public class OffsetCursor : MonoBehaviour
{
    public static float PORTRAIT_OFFSET = 0.065f;
    public static float LANDSCAPE_OFFSET = 0.0f;
    public static float offsetHeight = PORTRAIT_OFFSET;
    public static bool isRotAim = true;
    private static float _lastFOV;
    private static float _lastScreenHeight;
    private static float _degreesPerPixel;
    /// <summary>
    /// Static initializers run in order, so this starts at offsetHeight's 0.065; later changes to
    /// offsetHeight do not carry over.
    /// </summary>
    public static float AimoffsetHeight = offsetHeight;
    public static Vector3 ScreencenterAim()
    {
        return new Vector3(Screen.width * 0.5f, Screen.height * (0.5f + AimoffsetHeight), 0);
    }
    private static float GetoffsetDegrees()
    {
        float halfHeight = Screen.height;
        // The offset equals Screen.height * AimoffsetHeight; at height 1000 and 0.065 the aim
        // point sits at y 565, 65 pixels above centre.
        float offset = ScreencenterAim().y - halfHeight * 0.5f;
        float deltaUp = offset * _degreesPerPixel;
        return deltaUp;
    }
    public static Vector3 RotateVector(Vector3 originalDir, float degreesUp, float degreesLeft)
    {
        var rotationAxisVer = Vector3.up;
        // When originalDir is parallel to up the cross product is zero, so right is used; the
        // vertical axis is then rebuilt perpendicular to originalDir, and pitch is applied before
        // yaw.
        var rotationAxisHor = Vector3.Cross(rotationAxisVer, originalDir).normalized;
        if (rotationAxisHor == Vector3.zero)
            rotationAxisHor = Vector3.right;
        rotationAxisVer = Vector3.Cross(originalDir, rotationAxisHor).normalized;
        var deltaRotUp = Quaternion.AngleAxis(-degreesUp, rotationAxisHor);
        var deltaRotLeft = Quaternion.AngleAxis(degreesLeft, rotationAxisVer);
        var deltaRot = deltaRotLeft * deltaRotUp;
        return deltaRot * originalDir;
    }
    static readonly float _epsilon = .001f;
    static bool FPApproximately(float a, float b)
    {
        return Mathf.Abs(a - b) < _epsilon;
    }

    public static void RotAim()
    {
    }
    public static float GetdeltaRot(float angleX)
    {
        var angle = angleX;
        var b = 0.05f;
        if (angleX > 180) angle = angleX - 360;
        float deltaX = 0f;
        return deltaX;
    }
    public static float RotAngleXByAim(float angleX)
    {
        float halfHeight = Screen.height;
        // Reads offsetHeight rather than AimoffsetHeight, so results differ once the two diverge.
        float targetP = (0.5f + offsetHeight) * halfHeight;
        float offset = targetP - halfHeight * 0.5f;//用于描述与中心点的位置
        float v = offset * _degreesPerPixel;//与中心点的突出点角度
        float deltaX = angleX + v - GetdeltaRot(angleX) * 2f;
        return deltaX;
    }
}
