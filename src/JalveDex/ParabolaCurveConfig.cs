/*
 * Holds inspector settings for a parabola, namely horizontal speed, gravity and a waypoint. Every
 * curve method returns zero, and curveClip is a getter-only auto-property that stays 0.
 */
using System;
using UnityEngine;

namespace JalveDex
{
    public class ParabolaCurveConfig : BaseCurveConfig
    {
        // 使用 Inspector 可配置参数代替硬编码值
        [Header("物理参数")]
        [Tooltip("水平初速度（m/s）")]
        public float horizontalSpeed = 20f;


        [Tooltip("重力加速度（m/s²）")]
        public float gravity = 9.8f;
        /// <summary>
        /// NonSerialized stops Unity from saving this field, so each instance starts with the
        /// initializer's value.
        /// </summary>
        [NonSerialized]
        [Tooltip("抛物线必须经过的点（世界坐标）")]
        public Vector3 waypoint = new Vector3(50f, 10f, 0);

        public override float curveClip { get; }

        public override float CalculateTotalTime(Vector3 start, Vector3 dir, float velocity)
        {
            return 0f;
        }

        public override Vector3 GetPoint(float t)
        {
            return Vector3.zero;
        }

        public override Vector3 GetPoint(Vector3 start, Vector3 end, float t)
        {
            return Vector3.zero;
        }

        public override Vector3 GetPointByDir(Vector3 start, Vector3 dir, float t)
        {
            return Vector3.zero;
        }
    }
}
