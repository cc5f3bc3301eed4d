using GHGameKit;
using TrueSync;
using UnityEngine;

public class LauncherRotate : LauncherNormal
{
    private class RotatePram : Pram
    {
        public const LauncherType Type = LauncherType.Rotate;
        public float angle;
        public float radius;
    }

    public LauncherRotate(int[] pram) : base(pram)
    {
        this.pram = new RotatePram();
        var rotatePram = (RotatePram)this.pram;
        // With fewer than two values, angle and radius stay 0 and every shot starts at the
        // launcher position.
        if (pram.Length < 2)
        {
            GHLog.Error("策划：检查旋转枪口参数");
        }
        else
        {
            rotatePram.angle = pram[0] * Mathf.Deg2Rad;
            rotatePram.radius = pram[1] * 0.01f;
        }
    }

    public override Vector3 GetFirePos(BaseLauncher launcher, Vector3 targetPos)
    {
        RotatePram rotatePram = GetPram<RotatePram>();
        Vector3 point = GetPointOnCircleByAngle(
            launcher.GetLauncherPos(), rotatePram.radius,
            (targetPos - launcher.GetLauncherPos()).normalized,
            rotatePram.angle, launcher.fireCount);
        return point;
    }

    /// <summary>
    /// 给定方向向量 dir，求垂直于 dir 的一个点，并绕 dir 旋转 N 次角度偏移，在那个面上形成多边形
    /// </summary>
    /// <param name="pos">圆心pos</param>
    /// <param name="r">圆半径</param>
    /// <param name="dir">方向向量（单位化）</param>
    /// <param name="angle">每个点的角度偏移</param>
    /// <param name="N">当前点的序号</param>
    private Vector3 GetPointOnCircleByAngle(Vector3 pos, float r, Vector3 dir, float angle, int N)
    {
        dir = dir.normalized;

        // 构造一个与 dir 垂直的基向量 u
        // 方法：取一个绝对不平行于 dir 的作为参考，比如 Vector3.forward 或 Vector3.right
        Vector3 up = Mathf.Abs(dir.z) < 0.999f ? Vector3.forward : Vector3.right;
        Vector3 u = Vector3.Cross(up, dir).normalized;
        Vector3 v = Vector3.Cross(dir, u).normalized; // 构造第二个正交基

        // Angle is the configured degrees in radians; shot N sits N steps around the circle, e.g.
        // a 30 degree step puts the third shot (N=2) at 60 degrees.
        var realAngle = N * angle; // 同时枪口比较多时带偏移
        float cos = Mathf.Cos(-realAngle); // 顺时针
        float sin = Mathf.Sin(-realAngle);
        Vector3 offset = r * (cos * u + sin * v);
        return pos + offset;
    }
}
