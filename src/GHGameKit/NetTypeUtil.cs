/*
 * Converts between Unity Vector3 values and Newtonsoft JSON arrays. ToV3 reads elements 0, 1 and 2
 * as x, y and z, and ToJA writes them in that same order.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace GHGameKit
{
    /// <summary>
    /// 网络类型转换
    /// </summary>
    public static class NetTypeUtil
    {
        public static Vector3 ToV3(this JArray szData)
        {
            Vector3 tmp = Vector3.zero;
            // With fewer than three elements, it logs the error and returns the zero vector
            // instead of throwing; any elements after index 2 are ignored.
            if (szData.Count < 3)
            {
                GHLog.Error($"JArray to V3 error {szData}");
                return tmp;
            }
            tmp.Set(szData[0].Value<float>(), szData[1].Value<float>(), szData[2].Value<float>());
            return tmp;
        }

        public static JArray ToJA(this Vector3 pVec)
        {
            JArray tmp = new JArray();
            tmp.Add(pVec.x);
            tmp.Add(pVec.y);
            tmp.Add(pVec.z);
            return tmp;
        }

    }

}
