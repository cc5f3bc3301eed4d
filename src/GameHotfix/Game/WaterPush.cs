using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 水推
    /// </summary>
    public class WaterPush:BulletNormal
    {
        /// <summary>
        /// Pushes the target toward x=0 along the bullet's facing and never past it.
        /// </summary>
        protected override void SetHitBack(FighterUnit target, SkillData skillData)
        {
            // Degrees to radians; bullets turn about z, so the facing's x (-sin z) gives the push direction.
            float angle = Rotation.eulerAngles.z / 180 * Mathf.PI;
            float dis = -Mathf.Sin(angle) * skillData.HitBackLen;

            if (dis > 0)
            {
                if (target.Pos.x >= 0) return;
                
                // Clamp so the target stops at x=0; e.g. x=-1 and dis 3 give dis 1.
                if (target.Pos.x + dis > 0)
                    dis = -target.Pos.x;
            }
            else
            {
                if (target.Pos.x <= 0)
                    return;
                if (target.Pos.x + dis < 0)
                    dis = -target.Pos.x;
            }
            
            target.BehaviorData.SetHitBack(true, dis, 0, 20);
        }
    }
}
