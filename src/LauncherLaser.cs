/*
 * Laser muzzle: the constructor stores the first config value as the laser entity id in a
 * LaserPram, and the shoot calls pass straight on to LauncherNormal.
 */
using UnityEngine;
using GHGameKit;
using TrueSync;
using JalveDex;

public class LauncherLaser : LauncherNormal
{
    class LaserPram : Pram
    {
        public const LauncherType Type = LauncherType.Laser;
        public int entityID;
    }

    public LauncherLaser(int[] pram) : base(pram)
    {
        // pram is set before the length check, so even with an empty config a LaserPram exists
        // with entityID left at 0.
        this.pram = new LaserPram();
        LaserPram pramClass = (LaserPram)this.pram;
        
        if (pram.Length<1)
        {
            GHLog.Error("策划：激光枪口需要配置激光实体ID");
            return;
        }
        pramClass.entityID = pram[0];
    }

    public override void StartShoot(BaseLauncher launcher)
    {
        base.StartShoot(launcher);
    }

    public override void Fire(BaseLauncher launcher, Vector3 startPos, Vector3 targetPos)
    {
        base.Fire(launcher, startPos, targetPos);
    }
    
    public override void EndShoot()
    {
        base.EndShoot();
    }
}
