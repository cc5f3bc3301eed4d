using GHGameKit;
using TrueSync;
using UnityEngine;

/// <summary>
/// Scatters shots: both the muzzle position and the aim point are jittered inside a horizontal
/// circle around their base points.
/// </summary>
public class LauncherRandom : LauncherNormal
{
    private class RandomPram : Pram
    {
        public const LauncherType Type = LauncherType.Random;
        public float radius;
    }
    
    public LauncherRandom(int[] pram) : base(pram)
    {
        this.pram = new RandomPram();
        var randomPram = (RandomPram)this.pram;
        if (pram.Length < 1)
        {
            GHLog.Error("策划：随机散射枪口需要配置区域半径");
        }
        else
        {
            // The config value is in hundredths, so 150 gives a radius of 1.5.
            randomPram.radius = pram[0] * 0.01f; // 随机散射配置范围，配置整数为实现数字0.01
        }
    }

    public override Vector3 GetFirePos(BaseLauncher launcher, Vector3 targetPos)
    {
        return GetRandomPointOnHorizontalCircle(launcher.GetLauncherPos(), GetRadius(launcher));
    }

    public override Vector3 GetGunTargetPos(BaseLauncher launcher)
    {
        // 就是一个超远距离的坐标 纯粹为了方向
        var targetPos = launcher.GetLauncherPos() + launcher.GetBulletParm<BulletParm>().rangeMax * launcher.GetBulletParm<BulletParm>().owner.transform.forward;
        // The aim point is jittered on its own, separately from the fire position.
        return GetRandomPointOnHorizontalCircle(targetPos, GetRadius(launcher));
    }

    private float GetRadius(BaseLauncher launcher)
    {
        var radius = GetPram<RandomPram>().radius;
        var bulletParm = launcher.GetBulletParm<SkillBullet.SkillBulletParm>();
        var owner = bulletParm?.owner?.m_TargetableObjectData;
        // Without a skill or owner data, the configured radius is used unscaled.
        if (bulletParm?.skill == null || owner == null)
        {
            return radius;
        }

        var buffRange = (int)owner.GetAttrValueWithTemp(GameData.AttrType.BUFF_ATTACK_RANGE);
        // The buff is in ten-thousandths, so a value of 2000 turns radius 1.5 into 1.5 * 12000 /
        // 10000 = 1.8.
        return radius * (10000 + buffRange) / 10000f;
    }

    private Vector3 GetRandomPointOnHorizontalCircle(Vector3 center, float radius)
    {
        float angle = UnityEngine.Random.Range(0f, Mathf.PI * 2f);
        // Taking the square root spreads points evenly over the disc's area instead of crowding
        // them near the centre.
        float t = Mathf.Sqrt(UnityEngine.Random.value);

        float xRandom = t * radius * Mathf.Cos(angle);
        float zRandom = t * radius * Mathf.Sin(angle);
        // Height keeps the center's y, so scatter is in x and z only.
        return new Vector3(center.x + xRandom, center.y, center.z + zRandom);
    }
}
