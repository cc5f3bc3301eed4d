/*
 * Makes a projectile slide along the ground. Each update, it flattens the velocity onto the
 * horizontal plane at unchanged speed. It then casts a ray down in the projectile's own physics
 * scene and sets the height to the hit point plus the shape height recorded at Start. GroundPram
 * carries no data beyond the base Pram.
 */
using Mirror;
using UnityEngine;
using JalveDex;

public class GroundFeature : ProjectileFeature
{
    private readonly int                      m_groundLayerMask;
    private          float                    m_initialHeightOffset;

    private const float RAYCAST_MAX_DISTANCE  = 100f;
    private const float RAYCAST_START_OFFSET  = 0.1f; // 从对象位置向上偏移开始射线

    public GroundFeature(Pram pram) : base(pram)
    {
        // 初始化地面检测的LayerMask
        m_groundLayerMask = (int)GameLayer.BulletCheckFloor;
    }

    public override void Start(TrueSync.BaseProjectile projectile)
    {
        base.Start(projectile);
        // 记录初始时的高度偏移
        m_initialHeightOffset = projectile.shape.GetHeight();
    }

    public override void Update(TrueSync.BaseProjectile projectile)
    {
        base.Update(projectile);

        // 保持速度大小和方向的水平分量
        float flySpeed = projectile.flySpeed.magnitude;
        var   targetDir = projectile.flySpeed;
        targetDir.y = 0;
        // Speed is kept while direction is flattened: (3, 4, 0), of magnitude 5, becomes (5, 0,
        // 0). A nearly vertical velocity instead stops the projectile and skips the ground snap
        // for this update.
        if (targetDir.sqrMagnitude > 0.001f)
        {
            projectile.flySpeed = targetDir.normalized * flySpeed;
        }
        else
        {
            projectile.flySpeed = Vector3.zero;
            return;
        }

        // 执行向下射线检测获取地面高度
        var position = projectile.root.position;
        // Starting slightly above the position lets a projectile resting exactly on the ground
        // still hit it. With no hit within 100 units, the height is left as it is.
        var rayOrigin = position + Vector3.up * RAYCAST_START_OFFSET;
        if (projectile.gameObject.scene.GetPhysicsScene().Raycast(rayOrigin, Vector3.down, out var hit, RAYCAST_MAX_DISTANCE, m_groundLayerMask))
        {
            // 计算目标高度：地面高度 + 初始高度偏移
            var groundHeight = hit.point.y;
            var targetHeight = groundHeight + m_initialHeightOffset;
            var newPosition = projectile.root.position;
            newPosition.y = targetHeight;
            projectile.root.position = newPosition;
        }
    }

    public class GroundPram : Pram
    {
        public const Feature Feature = global::ProjectileFeature.Feature.Ground;

        #region Read Write

        public override void Writer(NetworkWriter writer)
        {
            base.Writer(writer);
        }
   


        public override void Read(NetworkReader reader)
        {
            base.Read(reader);
        }


        #endregion

    }
}
