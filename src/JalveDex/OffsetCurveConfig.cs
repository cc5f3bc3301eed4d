/*
 * Chains several BaseCurveConfig segments in one asset and maps a progress value t to a point on
 * the segment that covers it. The lookups expect configs ordered by rising curveClip, and each
 * segment receives t minus the previous segment's clip. The start/end and by-direction lookups
 * return true once t reaches or passes the last clip, which OffsetCurveMoveHelper turns into a
 * finish status. m_Velocity feeds the travel-time calculation.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

namespace JalveDex
{
    [CreateAssetMenu]
    public class OffsetCurveConfig : SerializedScriptableObject
    {
        [OdinSerialize]
        public List<BaseCurveConfig> configs = new List<BaseCurveConfig>();


        public float m_Velocity = 0;

        /// <summary>
        /// Caches the last point found by GetOffsetCurvePoint(t), which returns it again when t
        /// lies beyond every clip. Before any hit it is Vector3.zero.
        /// </summary>
        Vector3 m_LastPoint = Vector3.zero;
        /// <summary>
        /// With clips 0.4 and 1.0 and t = 0.7, the first segment is skipped, startClip becomes 0.4,
        /// and the second segment receives 0.3 (approximately, in float arithmetic).
        /// </summary>
        public Vector3 GetOffsetCurvePoint(float t)
        {
            float startClip = 0;
            for (int i = 0; i < this.configs.Count; i++)
            {
                var config = this.configs[i];
                if (i > 0)
                {
                    startClip = this.configs[i - 1].curveClip;
                }
                if (t <= config.curveClip)
                {
                    m_LastPoint = config.GetPoint(t-startClip);
                    return m_LastPoint;
                }
            }

            return m_LastPoint;
        }

        /// <summary>
        /// The strict &lt; means t equal to the last clip (t = 1 with a clip of 1) ends the loop.
        /// The last segment is then evaluated with t minus the previous clip, and the method
        /// returns true. An empty configs list throws at configs[0].
        /// </summary>
        public bool GetOffsetCurvePoint(Vector3 start, Vector3 end, out Vector3 point, float t)
        {
            float startClip = 0;

            BaseCurveConfig config = this.configs[0];
            for (int i = 0; i < this.configs.Count; i++)
            {
                config = this.configs[i];
                if (i > 0)
                {
                    startClip = this.configs[i - 1].curveClip;
                }
                if (t < config.curveClip)
                {
                    point = config.GetPoint(start, end, t-startClip);
                    return false;
                }
            }

            point = config.GetPoint(start, end, t - startClip);
            return true;
        }

        public bool GetOffsetCurvePointByDir(Vector3 start, Vector3 dir, out Vector3 point, float t)
        {
            float startClip = 0;
            BaseCurveConfig config = this.configs[0];
            for (int i = 0; i < this.configs.Count; i++)
            {
                config = this.configs[i];
                if (i > 0)
                {
                    startClip = this.configs[i - 1].curveClip;
                }
                if (t < config.curveClip)
                {
                    point = config.GetPointByDir(start, dir, t - startClip);
                    return false;
                }
            }

            point = config.GetPointByDir(start, dir, t - startClip);
            return true;
        }

        /// <summary>
        /// Only the first segment and m_Velocity decide the time. For example, a start-to-end
        /// distance of 20 at velocity 10 gives 2.
        /// </summary>
        public float CalculateTotalTime(Vector3 start,Vector3 dir)
        {
            return (configs[0].CalculateTotalTime(start, dir, m_Velocity));
            
        }
    }
}
