/*
 * Missile helpers: RandBombPoint lays a square grid of candidate impact points around a target,
 * walks the cells in a random order from GetRandomSortedNo, and keeps those inside a circle until
 * enough are found. The BeizerPath overloads evaluate quadratic and cubic Bezier curves, and
 * GetRandomBeizerPoint picks a randomized control point between start and end for such a path.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TrueSync
{
    public static class WeaponUtility
    {

        //自动范围导弹
        public static List<Vector3> RandBombPoint(Vector3 targetPos, float radiusA, float radiusB, float radiusSafe, int posCount)
        {
            //爆炸半径大小 (这里传入的直径)
            //安全半径
            //限制范围
            var w = radiusA * 2;
            // Cell spacing h is radiusB plus radiusSafe, and count cells fit per side of width 2 *
            // radiusA; e.g. radiusA 10, radiusB 3, radiusSafe 1 gives h 4, count 5, total 25.
            var h = radiusB + radiusSafe;
            int count = (int)(w / h);
            int total = count * count;
            // Capping at the cell count still allows fewer results, since cells outside the circle
            // are skipped.
            if (posCount > total) { posCount = total; }
            var tNos = GetRandomSortedNo(total);
            List<Vector3> tPosList = new List<Vector3>();
            int x, y;
            float x1, x2, x3, x4, x5;
            // One random offset between -radiusSafe and +radiusSafe shifts every point equally on
            // both x and z.
            float xOff = ((10 - Random.Range(0f, 20f)) * 0.1f) * radiusSafe;
            float m;
            int posI = 0;
            for (int i = 0, imax = tNos.Count; i < imax; i++)
            {
                // Cell number splits into row x and column y; e.g. with count 5, cell 13 is x 2, y
                // 3.
                x = tNos[i] / count;
                y = tNos[i] % count;
                x1 = 0; x2 = 0;
                // An even count needs a half-cell shift to centre the grid; count 4 puts columns
                // at -1.5h, -0.5h, 0.5h and 1.5h.
                if (count % 2 == 0)
                {
                    x1 = 0.5f; x2 = 0.5f;
                }
                x3 = (y - count / 2 + x1) * h + targetPos.x;
                x4 = (x - count / 2 + x2) * h + targetPos.z; 
                x5 = targetPos.y;
                Vector3 tPos = new Vector3(x3 + xOff, x5, x4 + xOff);
                m = Vector3.Distance(targetPos, tPos);

                // Points farther than radiusA - radiusB from the target, measured after the
                // offset, are dropped, so a circle of radiusB around each kept point lies within
                // radiusA.
                if (m > (radiusA - radiusB))
                {
                    continue;
                }
                else
                {
                    tPosList.Add(tPos);
                    posI++;
                }
                if (posI >= posCount) break;
            }

            return tPosList;
        }


        //  	不保证能生成足够的随机点
        public static List<int> GetRandomSortedNo(int n)
        {
            List<int> prList = new List<int>();
            for (int i = 0; i < n; i++)
            {
                // Each index gets a random key times 1000 plus itself, so sorting orders by key;
                // e.g. n 3 with keys 7, 2, 7 gives 7000, 2001, 7002.
                prList.Add(Random.Range(0, n * 10) * 1000 + i);
            }
            prList.Sort();
            for (int i = 0; i < n; i++)
            {
                // Stripping the key leaves a random permutation of 0 to n-1, which needs n at most
                // 1000; the example above yields 1, 0, 2.
                prList[i] = prList[i] % 1000;
            }
            return prList;
        }


        #region 飞弹路径
        //导弹 3次贝塞尔曲线（贝塞尔求点公式重要）
        public static Vector3 BeizerPath(float t, Vector3 p0, Vector3 p1, Vector3 p2)
        {
            // Quadratic Bezier: t 0 gives p0, t 1 gives p2, and at t 0.5 the weights are 0.25,
            // 0.5, 0.25.
            return (1 - t) * (1 - t) * p0 +
                   2 * t * (1 - t) * p1 +
                   t * t * p2;
        }
        //导弹 4次贝塞尔曲线（贝塞尔求点公式重要）
        public static Vector3 BeizerPath(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
        {
            // Cubic Bezier from p0 to p3; at t 0.5 the weights are 0.125, 0.375, 0.375, 0.125.
            return (1 - t) * (1 - t) * (1 - t) * p0 +
                   3 * t * (1 - t) * (1 - t) * p1 +
                   3 * t * t * (1 - t) * p2 +
                   t * t * t * p3;
        }

        //返回一个随机的贝塞尔点
        public static Vector3 GetRandomBeizerPoint(Vector3 pStart, Vector3 pEnd)
        {
            float random_distance;
            random_distance = Vector3.Distance(pEnd, pStart);

            //获得随机值
            Vector3 forword = (pEnd - pStart).normalized;

            // After the final halving the point lies 25% to 40% of the start-to-end distance from
            // pStart.
            random_distance *= Random.Range(0.5f, 0.8f);
            // Adding x and z jitter in -1 to 1 to the unit forward, then renormalising, tilts the
            // direction sideways by a random amount.
            Vector3 tRange = new Vector3(Random.Range(-1f, 1), 0, Random.Range(-1f, 1));
            //获得随机方向分量
            Vector3 tRdm = (forword + tRange).normalized;

            return pStart + (tRdm * random_distance / 2);
        }
        #endregion
    }
}
