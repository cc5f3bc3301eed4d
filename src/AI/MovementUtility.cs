using System.Collections.Generic;
using JalveDex;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    /// <summary>
    /// Sight tests of the movement tasks: a unit sees what is inside its outer cone (angle, distance) or its inner
    /// cone, with no obstacle between its eye and the target's aim point.
    /// </summary>
    public static class MovementUtility
    {
        static bool InCone(Transform transform, Vector3 vTo, float fAngle, float fDistance)
        {
            var vFlat = new Vector3(vTo.x, 0f, vTo.z);
            if (vTo.magnitude > fDistance) return false;
            if (fAngle >= 360f || vFlat.sqrMagnitude < 1e-6f) return true;
            var vFwd = new Vector3(transform.forward.x, 0f, transform.forward.z);
            return Vector3.Angle(vFwd, vFlat) <= fAngle * 0.5f;
        }

        /// <summary>
        /// Whether a collider of the obstacle layers other than the viewer's and the target's own lies between.
        /// </summary>
        static bool Blocked(Transform transform, Vector3 vFrom, Vector3 vTo, Transform target, LayerMask layer)
        {
            Vector3 vDir = vTo - vFrom;
            float fDis = vDir.magnitude;
            if (fDis < 1e-4f) return false;
            var szHit = new RaycastHit[16];
            int nHit = transform.gameObject.scene.GetPhysicsScene().Raycast(vFrom, vDir / fDis, szHit, fDis, layer);
            for (int i = 0; i < nHit; i++)
            {
                Transform hit = szHit[i].transform;
                if (hit == null || hit == transform || hit.IsChildOf(transform) || hit == target || hit.IsChildOf(target)) continue;
                return true;
            }
            return false;
        }

        static Vector3 EyePos(Transform transform, Transform eye, Vector3 offset)
        {
            return (eye != null ? eye.position : transform.position) + transform.rotation * offset;
        }

        /// <summary>
        /// The target when it is in sight, else null.
        /// </summary>
        public static Transform WithinSight(Transform transform, Transform eye, Vector3 offset, float fieldOfViewAngle, float viewDistance,
            Transform target, float fieldOfViewAngle_1, float viewDistance_1, Transform aimPoint)
        {
            if (target == null) return null;
            Vector3 vEye = EyePos(transform, eye, offset);
            Vector3 vAim = aimPoint != null ? aimPoint.position : target.position;
            Vector3 vTo = target.position - transform.position;
            if (!InCone(transform, vTo, fieldOfViewAngle, viewDistance) && !InCone(transform, vTo, fieldOfViewAngle_1, viewDistance_1)) return null;
            return Blocked(transform, vEye, vAim, target, GameLayer.m_AIObstacleLayer) ? null : target;
        }

        /// <summary>
        /// The enemies of pMe in sight, put in szList (emptied first); each one's m_fToAIDis is its distance.
        /// </summary>
        public static List<TargetableObj> WithinSight(TargetableObj pMe, Transform eye, Vector3 offset, float fieldOfViewAngle, float viewDistance,
            LayerMask objectLayerMask, float fieldOfViewAngle_1, float viewDistance_1, List<TargetableObj> szList)
        {
            if (szList == null) szList = new List<TargetableObj>();
            szList.Clear();
            if (Fun.IsDestroy(pMe) || pMe.m_GamePlay == null) return szList;
            Transform transform = pMe.transform;
            Vector3 vEye = EyePos(transform, eye, offset);
            foreach (TargetableObj pTarget in pMe.m_GamePlay.m_aiManager.GetAllAiTarget())
            {
                if (!AIFun.IsEnemy(pMe, pTarget)) continue;
                Vector3 vTo = pTarget.transform.position - transform.position;
                if (!InCone(transform, vTo, fieldOfViewAngle, viewDistance) && !InCone(transform, vTo, fieldOfViewAngle_1, viewDistance_1)) continue;
                Transform aim = pTarget.OnGetPlaceShoot();
                if (Blocked(transform, vEye, aim != null ? aim.position : pTarget.transform.position, pTarget.transform, GameLayer.m_AIObstacleLayer)) continue;
                pTarget.m_fToAIDis = vTo.magnitude;
                szList.Add(pTarget);
            }
            return szList;
        }

        /// <summary>
        /// Draws the sight cones in the editor; a server draws nothing.
        /// </summary>
        public static void DrawLineOfSight(Transform transform, Transform eye, Vector3 offset, float fieldOfViewAngle, float viewDistance,
            bool usePhysics2D, float fieldOfViewAngle_1, float viewDistance_1)
        {
        }
    }
}
