/*
 * Projectile-laser muzzle. StartShoot remembers the launcher and resets the batch id, and Fire
 * hooks OnFly into the launcher's bullet parameters. While the bullet flies, OnFly converts its
 * position list and sends it through the owner's skill network controller, with mid-flight updates
 * held back by frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GHGameKit;
using TrueSync;
using UnityEngine;
using JalveDex;

public class LauncherProjectileLaser : LauncherNormal
{
    class ProjectileLaserPram : Pram
    {
        public const LauncherType Type = LauncherType.ProjectileLaser;
        public int entityID;
    }

    BaseLauncher m_launcher;
    private int m_lastSyncFrame;
    /// <summary>
    /// uint.MaxValue is the starting value, and StartShoot puts it back.
    /// </summary>
    private uint m_curUseBatchId = uint.MaxValue;

    public LauncherProjectileLaser(int[] pram) : base(pram)
    {
        this.pram = new ProjectileLaserPram();
        ProjectileLaserPram pramClass = (ProjectileLaserPram)this.pram;

        if (pram.Length < 1)
        {
            GHLog.Error("策划：弹道激光枪口需要配置激光实体ID");
            return;
        }

        pramClass.entityID = pram[0];
    }

    public override void StartShoot(BaseLauncher launcher)
    {
        // 重置激光子弹批次ID
        m_curUseBatchId = uint.MaxValue;
        m_launcher = launcher;
        base.StartShoot(launcher);
    }

    public override void Fire(BaseLauncher launcher, Vector3 startPos, Vector3 targetPos)
    {
        base.Fire(launcher, startPos, targetPos);
        var baseBulletParam = launcher.GetBulletParm<BulletParm>();
        baseBulletParam.flyListener = OnFly;
    }

    void OnFly(List<Vector3> list, bool isBulletEnd, int projectileBatchId)
    {
        // Only a SkillLauncher sends updates; any other launcher, or an owner that is dead, sends
        // nothing.
        if (!(m_launcher is SkillLauncher skillLauncher))
            return;

        var pram = skillLauncher.GetBulletParm<BulletParm>();
        if(Fun.IsDeath(pram.owner))
            return;
        // 如果不是子弹结束，发射频率做个限制
        if (!isBulletEnd && Time.frameCount - m_lastSyncFrame < 2)
            return;

        // Suppose the last send was at frame 100: a mid-flight call at frame 101 is dropped and
        // one at 102 is sent. A call marked as the bullet's end is always sent.
        m_lastSyncFrame = Time.frameCount;
        // Each Vector3 is wrapped in a NetworkPos before it is sent.
        var networkPosList = list.Select(vector3 => new NetworkPos(vector3)).ToList();
        pram.owner.skillControllerNetwork.ProjectileLaserOnFly(skillLauncher.netID, networkPosList, isBulletEnd, projectileBatchId);
    }
    
    public override void EndShoot()
    {
        base.EndShoot();
    }
}
