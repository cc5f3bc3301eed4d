/*
 * Lets a projectile pass through targets, counting pierces per feature instance. A hit on a
 * disallowed layer ends the projectile. A repeat hit on an already pierced target is passed
 * through with no effect. Each new target goes to OnHitObj until the pierce count from PiercePram
 * runs out.
 */
using System.Collections.Generic;
using Mirror;
using TrueSync;
using UnityEngine;
using JalveDex;

public class PierceFeature : ProjectileFeature
{
    public int count = 0;

    /// <summary>
    /// Targets already handled, so each one reaches OnHitObj at most once even if several of its
    /// colliders report hits. Hits with no target object are never recorded.
    /// </summary>
    private HashSet<TargetableObj> m_piercedTargets = new HashSet<TargetableObj>();

    public PierceFeature(Pram pram) : base(pram)
    {
    }


    public override void OnHit(BaseProjectile projectile, TSHit tsHit)
    {
        base.OnHit(projectile, tsHit);

        var pram = GetPram<PiercePram>();

        var targetableObj = tsHit.m_pHurtCheck != null && tsHit.m_pHurtCheck.targetableObj != null
            ? tsHit.m_pHurtCheck.targetableObj
            : tsHit.m_pTargetableObj;

        // Bit 512 in the mask (1 << 9) lets Monster and WaiGuaEntity targets through whatever
        // their collider layer. Any other hit must have its collider layer in triggerLayer, or the
        // projectile ends.
        if ((pram.triggerLayer.value & 512) != 0)
        {
            if (targetableObj == null || (!(targetableObj is Monster) && !(targetableObj is WaiGuaEntity)))
                if ((pram.triggerLayer.value & (1 << tsHit.hit.collider.gameObject.layer)) == 0)
                {
                    projectile.SetEnd(true, true);
                    return;
                }
        }
        else
        {
            if ((pram.triggerLayer.value & (1 << tsHit.hit.collider.gameObject.layer)) == 0)
            {
                projectile.SetEnd(true, true);
                return;
            }
        }

        // Continuing means moving one frame ahead along flySpeed and calling SetEnd(false, false).
        // A repeat hit neither calls OnHitObj nor uses up a pierce.
        if (targetableObj != null && m_piercedTargets.Contains(targetableObj))
        {
            // 如果目标已穿透过，则只继续飞行，并且不回收
            var nextPos = projectile.root.position + projectile.flySpeed * Time.deltaTime;
            projectile.UpdatePos(nextPos);
            projectile.SetEnd(false, false);
        }
        else
        {
            if (targetableObj != null) m_piercedTargets.Add(targetableObj);
            projectile.OnHitObj(tsHit);
            var count = pram.count;
            // A pram.count of N lets N + 1 targets be hit. With 2, the first two hits raise count
            // to 1 and then 2, and the third hit ends the projectile.
            if (this.count < count)
            {
                this.count += 1;

                var nextPos = projectile.root.position + projectile.flySpeed * Time.deltaTime;
                projectile.UpdatePos(nextPos);
                projectile.SetEnd(false, false);
            }
            else
            {
                projectile.SetEnd(true, true);
            }
        }
    }


    public class PiercePram : Pram
    {
        public const Feature Feature = global::ProjectileFeature.Feature.Pierce;

        public int count;

        /// <summary>
        /// 触发的layer
        /// </summary>
        public LayerMask triggerLayer;

        #region Read Write

        public override void Writer(NetworkWriter writer)
        {
            base.Writer(writer);
            writer.WriteVarInt(count);
            writer.WriteVarInt(triggerLayer.value);
        }

        /// <summary>
        /// Fields are read in the same order Writer writes them; the int becomes a LayerMask
        /// through its implicit conversion.
        /// </summary>
        public override void Read(NetworkReader reader)
        {
            base.Read(reader);
            count = reader.ReadVarInt();
            triggerLayer = reader.ReadVarInt();
        }

        #endregion
    }
}
