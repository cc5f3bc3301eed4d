/*
 * Base muzzle type and factory. CreateType maps a LauncherType to its subclass, and each subclass
 * keeps its parsed config in a Pram subclass held in pram, which GetPram casts back. In the base
 * class, Fire, StartShoot and EndShoot do nothing, GetFirePos returns the launcher's own position,
 * and GetGunTargetPos logs an error.
 */
using System;
using UnityEngine;
using GHGameKit;
using TrueSync;
using JalveDex;

public class LauncherNormal
{
    public enum LauncherType
    {
        Normal,
        Random,
        Rotate,
        Laser,
        ProjectileLaser
    }
    
    protected class Pram { }
    
    protected Pram pram;
    
    /// <summary>
    /// The base constructor ignores the config array; subclasses parse it themselves.
    /// </summary>
    protected LauncherNormal(int[] pram) { }
    
    /// <summary>
    /// Uses an as cast, so it returns null when pram is unset or holds a different Pram subclass.
    /// </summary>
    protected T GetPram<T>() where T : Pram => this.pram as T;

    /// <summary>
    /// 抽象工厂获取对应枪口
    /// </summary>
    /// <param name="launcherType"></param>
    /// <param name="pram"></param>
    /// <returns></returns>
    public static LauncherNormal CreateType(LauncherType launcherType, int[] pram) 
    {
        // An unlisted type returns null, which callers have to check.
        switch (launcherType)
        {
            case LauncherType.Normal:
                return new LauncherNormal(pram);
            case LauncherType.Random:
                return new LauncherRandom(pram);
            case LauncherType.Rotate:
                return new LauncherRotate(pram);
            case LauncherType.Laser:
                return new LauncherLaser(pram);
            case LauncherType.ProjectileLaser:
                return new LauncherProjectileLaser(pram);
            default: return null;
        }
    }

    //获得初始位置
    public virtual Vector3 GetFirePos(BaseLauncher launcher, Vector3 targetPos)
    {
        return launcher.GetLauncherPos();
    }

    /// <summary>
    /// 有些枪口不需要目标点
    /// </summary>
    public virtual Vector3 GetGunTargetPos(BaseLauncher launcher) 
    {
        // Muzzle types that can fire without a target override this; the base logs the error and
        // falls back to Vector3.zero.
        GHLog.Error($"枪口：{launcher.launcherXml.Id} 不支持传入空目标点，请检查是否枪口类型配置错误");
        return Vector3.zero; 
    }

    public virtual void Fire(BaseLauncher baseLauncher, Vector3 startPos, Vector3 targetPos)
    {
    }

    public virtual void StartShoot(BaseLauncher launcher)
    {
    }

    public virtual void EndShoot()
    {
    }
}
