/*
 * Turns integer config arrays into world positions for skills and AI. szParam[0] picks a PosType,
 * distances and offsets are centimetres divided by 100, and angles are degrees. The Vector3 GetPos
 * overload builds point sets around a given center and drops each point to the ground through
 * PosToGround, falling back to a grounded center from GetCenterPos. The actor overloads resolve
 * one or more points from a TargetableObj, its tag targets, a camera aim context, scene point
 * caches or the NavMesh; the away-or-side mode accepts only points that
 * TryResolveConnectedMoveNavPosition reaches by a complete NavMesh path. The raycast buffers, the
 * Ray, the last hit, the actor eye data and the sort buffer are static and shared, so each call
 * overwrites what the previous one left there.
 */
using System;
using System.Collections.Generic;
using TrueSync;
using UnityEngine;
using UnityEngine.AI;
using JalveDex;

// ReSharper disable once CheckNamespace
internal class PosHelper
{
    /// <summary>
    /// Non-allocating hit buffer for PosToGround; a downward ray reports at most 30 hits, and only
    /// those are searched for the nearest surface.
    /// </summary>
    static RaycastHit[] szHit = new RaycastHit[30];
    /// <summary>
    /// Last single-hit result, written by several methods in turn; its value only holds right after
    /// the raycast that filled it.
    /// </summary>
    static RaycastHit hit;
    /// <summary>
    /// Shared Ray used as a holder for origin and direction between physics calls; each user sets
    /// the fields it reads, and GetPosRandomByAngleAndDis also calls GetPoint on it.
    /// </summary>
    static Ray ray;
    /// <summary>
    /// Number of filled slots in szSortTag for the current GetPosByActorView call; reset to zero at
    /// its start.
    /// </summary>
    static int nTagCount;
    /// <summary>
    /// Eye position at index 0 and aim direction at index 1, filled by GetActorData and returned by
    /// reference; index 2 is never written.
    /// </summary>
    private static Vector3[] szPosByActor = new Vector3[3];

    /// <summary>
    /// Tag list from the last GetPosByActorView call, iterated right after it is fetched.
    /// </summary>
    static List<TargetableObj> szTag;
    /// <summary>
    /// Hit list from the last line-of-sight check in GetPosByActorView; only its first entry is
    /// read.
    /// </summary>
    static List<TSHit> tsHits;

    /// <summary>
    /// Used when the AwayOrSideByTagDistance config omits its sixth value: 3000 cm, so targets
    /// within 30 m horizontally put the away candidate first.
    /// </summary>
    const int DefaultAwayOrSideBackThresholdCm = 3000;
    /// <summary>
    /// Half-height in metres of the band probed around a target nav reference: probes run from 3 m
    /// below to 3 m above, and snapped hits more than 3 m away vertically are dropped.
    /// </summary>
    const float AwayOrSideNavHeightRange = 3f;
    /// <summary>
    /// Vertical spacing between NavMesh probes; with the 3 m range this gives ceil(6 / 0.5) = 12
    /// steps, so 13 probes.
    /// </summary>
    const float AwayOrSideNavProbeStep = 0.5f;
    /// <summary>
    /// Search radius for NavMesh.SamplePosition on the actor and on each probe; larger than half
    /// the probe step, so neighbouring probes overlap.
    /// </summary>
    const float AwayOrSideNavSampleRadius = 0.6f;
    /// <summary>
    /// Largest XZ shift allowed for ground agents between a requested point and its snapped NavMesh
    /// point, and between a path end and the target; flying agents use
    /// FlyNavConnectivityXZTolerance instead.
    /// </summary>
    const float AwayOrSideNavMaxHorizontalSnap = 0.35f;
    /// <summary>
    /// Snapped hits whose heights differ by at most this many metres count as one nav layer, so
    /// only the first of them is kept.
    /// </summary>
    const float AwayOrSideNavLayerMergeHeight = 0.2f;
    /// <summary>
    /// Allowed XZ error in world space for NavMesh path end vs intended nav reference (same highway when ground and floors differ in height).
    /// </summary>
    public const float FlyNavConnectivityXZTolerance = 0.2f;
    /// <summary>
    /// Area mask removed from the agent's mask for the ground-only path check and, for flying
    /// agents only, added back for a second path check.
    /// </summary>
    const int FlyNavLinkAreaMask = 260;

    /// <summary>
    /// Values of szParam[0]. The Vector3 GetPos dispatches RandomByAngleAndDis, CenterOffset,
    /// CenterRandomAround, CenterDengFenAround, FixdWorldPos and MpPosOffset; GetPosByActor
    /// dispatches the other seven. Each dispatcher returns a failure or a zero point for values it
    /// does not handle.
    /// </summary>
    public enum PosType
    {
        RandomByAngleAndDis = 1 //目标使用中心点区域内随机点 1,{区域内取点数量}, {第一圈随机距离最小}, {第一圈随机距离最大}, {第二圈随机距离最小}, {第二圈随机距离最大}, {第三圈随机距离最小}, {第三圈随机距离最大}
        , CenterOffset = 2 //使用新技能区域内点进行生成 2,{区域内取点数量}, {点1相对于区域内的偏移X}, {点1相对于区域内的偏移Y}, {点1相对于区域内的偏移Z}, {n相对于区域内的偏移X}, {n相对于区域内的偏移Y}, {n相对于区域内的偏移Z}
        , Forward = 3 //以自身朝向为方向，按 camDis 配置距离取点。 3, camDis
        , InView = 5 //获取发射点视野范围中距离最近的单位 5, TagConfigID, ViewDis, ViewAngle
        , TagPos = 16 //直接获取某tag 16,quanxianLevel
        , RandomByAngleAndTagDis = 24 //目标使用中心点区域内随机点 bizhang添加。 24,{区域内距离最小},{区域内距离最大},{区域内角度最小},{区域内角度最大}, 排除角度, tagCfgId, 到tag距离最小
        , SpaceSuiji = 29 //随机没有障碍物的点 29,{区域内距离最小},{区域内距离最大}, {扇形域值随机角度最大}, {飞天高度最大},飞天高度最小
        , CenterRandomAround = 31 //区域点随机点 31 在区域中心点四周随机 x度。
        , CenterDengFenAround = 32 //区域点随机点 32 在区域中心点四周平均分。
        , MpPosOffset = 37 // 37  OnGetSkillEndPos. 偏移角度偏移位置.  第一个参数必须是区域中心点
        , FixdWorldPos = 38 // 38 世界坐标值
        , ScenePosSet = 40 // 40 场景函数点缓存点位置
        , AwayOrSideByTagDistance = 28 // 28 以两目标XZ方向推导预判或侧身候选点
    }

    /// <summary>
    /// Sort keys for InView targets: GetPosByActorView stores one key per target and picks the
    /// smallest, so the Max variants store negated values.
    /// </summary>
    public enum SortType
    {
        Random = 0 //随机
       , DisMin = 1
       , ShengMingNumMin = 2
       , ShengMingNumMax = 3
       , ShengMingProMin = 4
       , ShengMingProMax = 5

    }

    /// <summary>
    /// Center-based entry point: szParam[0] picks the layout, the forward is normalized once here,
    /// and the physics scene comes from partner's scene, so partner is dereferenced on this path.
    /// Unknown types yield a single Vector3.zero rather than an empty array.
    /// </summary>
    public static Vector3[] GetPos(Vector3 nCenterPos, Vector3 nCenterForward, int[] szParam, Partner partner)
    {
        nCenterForward = nCenterForward.normalized;


        Vector3[] szPos;
        PhysicsScene physicsScene = partner.gameObject.scene.GetPhysicsScene();
        switch ((PosType)(szParam[0]))
        {
            case PosType.RandomByAngleAndDis:
                szPos = GetPosRandomByAngleAndDis(nCenterPos, nCenterForward, szParam, physicsScene, partner);
                break;
            case PosType.CenterOffset:
                szPos = GetPosCenterOffset(nCenterPos, nCenterForward, szParam, physicsScene, partner);
                break;
            case PosType.CenterRandomAround:
                szPos = GetPosCenterRandomAround(nCenterPos, nCenterForward, szParam, physicsScene, partner);
                break;
            case PosType.CenterDengFenAround:
                szPos = GetPosCenterDengFenAround(nCenterPos, nCenterForward, szParam, physicsScene, partner);
                break;
            case PosType.FixdWorldPos:
                szPos = GetPosFixdWorldPos(nCenterPos, szParam, physicsScene, partner);
                break;
            case PosType.MpPosOffset:
                szPos = GetPosMpPosOffset(partner, nCenterPos, nCenterForward, szParam);
                break;
            default:
                szPos = new Vector3[1] { Vector3.zero };
                break;
        }

        return szPos;
    }

    /// <summary>
    /// Lays out szParam[1] points from xyz offset triples starting at index 2, rotated by the
    /// facing so x is to the right, y up and z forward, then snapped. Example: forward (0,0,1),
    /// center (10,0,10) and triple 100,0,200 give (11,0,12) before snapping. When there are fewer
    /// triples than points, the remaining slots copy the first point.
    /// </summary>
    static Vector3[] GetPosCenterOffset(Vector3 nCenterPos, Vector3 nCenterForward, int[] szParam, PhysicsScene physicsScene, Partner partner)
    {
        Vector3[] szPos = new Vector3[szParam[1]];
        // A count of zero returns the empty array before any raycast.
        if (szParam[1] == 0) return szPos;

        //创建点
        int i = 0;
        // Set once for the item probe below; PosToGround also sets the direction down, so it stays
        // valid through the loop.
        ray.direction = Vector3.down;


        // Grounded center, computed once and used for every point whose ground probe fails.
        Vector3 pCenter = GetCenterPos(nCenterPos, physicsScene, partner);

        for (int nIndex = 2; nIndex < szParam.Length && i < szPos.Length; nIndex += 3)
        {
            szPos[i] = Quaternion.LookRotation(nCenterForward) * new Vector3(szParam[nIndex] * 0.01f, szParam[nIndex + 1] * 0.01f, szParam[nIndex + 2] * 0.01f) + nCenterPos;

            // The item probe starts 1 m above the point and reaches 2 m down, so it only finds
            // items within 1 m above or below it.
            ray.origin = szPos[i] + Vector3.up;
            if (physicsScene.Raycast(ray.origin, ray.direction, out hit, 2, GameLayer.m_FindItemMask.value))
            {
                //如果在模型上，现取模型坐标
                szPos[i] = hit.point;
            }

            // PosToGround only replaces y, so an item hit keeps its x and z and takes the height
            // of the nearest surface on the PosToGround mask found from 0.5 m above it.
            if (!PosToGround(ref szPos[i], physicsScene))
            {
                //如果取不到，则取Npc坐标
                szPos[i] = pCenter;
            }

            i++;
        }

        //如果上述逻辑都没有找到坐标，则给予模型中心坐标
        if (i == 0)
        {
            szPos[0] = pCenter; //取中心点
            i++;
        }

        //多余的坐标赋第一个点
        for (int nIndex = i; nIndex < szParam[1]; nIndex++)
        {
            szPos[nIndex] = szPos[0];
        }

        return szPos;
    }

    /// <summary>
    /// 根据区域中心点配置随机点
    /// </summary>
    /// <param name="nCenterPos"></param>
    /// <param name="nCenterForward"></param>
    /// <param name="szParam"></param>
    /// <param name="partner"></param>
    /// <returns></returns>
    static Vector3[] GetPosRandomByAngleAndDis(Vector3 nCenterPos, Vector3 nCenterForward, int[] szParam, PhysicsScene physicsScene, Partner partner)
    {
        // Six 60-degree sectors around the facing; the tail of a partial ring draws sectors from
        // this list without replacement, so no two tail points share a sector.
        List<int> szFangXiang = new List<int>();
        szFangXiang.Add(0);
        szFangXiang.Add(1);
        szFangXiang.Add(2);
        szFangXiang.Add(3);
        szFangXiang.Add(4);
        szFangXiang.Add(5);


        Vector3 nForward = nCenterForward.normalized;
        // szParam[1] is the point count; ring distances come from indices 2 to 4 and the inner
        // minimum from index 5.
        Vector3[] szPos = new Vector3[szParam[1]];
        int randomDis, randomAngle, fangxiang, zhuoren;
        int nLen = szParam[1];

        zhuoren = 0;
        // The optional sixth value is the minimum distance of the first ring; without it the first
        // ring starts at 0 cm.
        if (szParam.Length > 5) zhuoren = szParam[5];


        //创建点
        float nCosY, nSinY;

        Vector3 pCenter = GetCenterPos(nCenterPos, physicsScene, partner);
        for (int i = 0; i < nLen; i++)
        {
            // Ring index is i / 6: points 0-5 use ring 0, points 6-11 ring 1, and every point from
            // 12 on ring 2.
            fangxiang = i / 6;
            if (fangxiang > 0)
            {
                if (fangxiang > 2) fangxiang = 2; //暂时最大支持3圈
                // Integer Random.Range excludes its maximum: ring 1 draws from [szParam[2],
                // szParam[3]) and ring 2 from [szParam[3], szParam[4]) centimetres, while ring 0
                // below draws from [zhuoren, szParam[2]).
                randomDis = UnityEngine.Random.Range(szParam[fangxiang + 1], szParam[fangxiang + 2]);
            }
            else randomDis = UnityEngine.Random.Range(zhuoren, szParam[fangxiang + 2]);

            // Points in complete rings take sectors 0-5 in order; only a trailing partial ring
            // picks random sectors. Example: 8 points give sectors 0-5 to points 0-5, then two
            // distinct random sectors to points 6 and 7.
            if (i / 6 < nLen / 6 || nLen % 6 == 0)
            {
                //整数圈
                fangxiang = i % 6;
            }
            else
            {
                //尾巴 随机一个方向 
                fangxiang = szFangXiang[UnityEngine.Random.Range(0, szFangXiang.Count)];
                szFangXiang.Remove(fangxiang);
            }

            // Random whole-degree angle inside the chosen sector, upper bound excluded.
            randomAngle = UnityEngine.Random.Range(fangxiang * 60, fangxiang * 60 + 60); //每个区域60度
            nCosY = Mathf.Cos(randomAngle * Mathf.Deg2Rad);
            nSinY = Mathf.Sin(randomAngle * Mathf.Deg2Rad);
            // Rotates the forward about the vertical axis while keeping its y, then scales to the
            // distance in metres. For forward (0,0,1) and 90 degrees the direction is (-1,0,0).
            szPos[i] = new Vector3(nCosY * nForward.x - nSinY * nForward.z, nForward.y, nCosY * nForward.z + nSinY * nForward.x).normalized * (randomDis * 0.01f) + nCenterPos;

            //检测目标点不应该在物体上
            ray.origin = nCenterPos;
            // Probes from the center toward the point over its full distance on the item mask.
            ray.direction = szPos[i] - nCenterPos;
            if (physicsScene.Raycast(ray.origin, ray.direction, out hit, randomDis * 0.01f, (int)GameLayer.m_FindItemMask))
            {
                // A blocked point is pulled back to 0.1 m short of the first hit along the same
                // ray.
                szPos[i] = ray.GetPoint(hit.distance - 0.1f);
            }

            //高度调整
            if (!PosToGround(ref szPos[i], physicsScene))
            {
                szPos[i] = pCenter;
            }

        }

        return szPos;
    }

    /// <summary>
    /// 从区域中心点开始的随机范围取点
    /// </summary>
    /// <param name="nCenterPos"></param>
    /// <param name="nCenterForward"></param>
    /// <param name="szParam"></param>
    /// <returns></returns>
    static Vector3[] GetPosCenterRandomAround(Vector3 nCenterPos, Vector3 nCenterForward, int[] szParam, PhysicsScene physicsScene, Partner partner)
    {
        // A count of zero or less gives an empty array, which also keeps the division by
        // szParam[1] below from running.
        if (szParam[1] <= 0) return new Vector3[0];

        Vector3[] szPos = new Vector3[szParam[1]];
        Vector3 forward = nCenterForward.normalized;
        float range_min = szParam[2] * 0.01f;
        // Distances are read in centimetres and drawn as floats, so both ends of the range can
        // occur.
        float range_max = szParam[3] * 0.01f;
        // Integer division, so with 7 points each sector is 51 degrees and the last 3 degrees are
        // never used.
        float AngleBetween = 360 / szParam[1];

        //创建点
        float randomAngle, randomDis, nCosY, nSinY;

        Vector3 pCenter = GetCenterPos(nCenterPos, physicsScene, partner);

        for (int i = 0; i < szParam[1]; i++)
        {
            // Each point gets its own sector of AngleBetween degrees: with 4 points, point 2 lands
            // between 180 and 270 degrees.
            randomAngle = UnityEngine.Random.Range(0, AngleBetween) + AngleBetween * i; //在区域内随机角度，避免点太紧凑
            randomDis = UnityEngine.Random.Range(range_min, range_max);
            nCosY = Mathf.Cos(randomAngle * Mathf.Deg2Rad);
            nSinY = Mathf.Sin(randomAngle * Mathf.Deg2Rad);
            // Same rotation about the vertical axis as in GetPosRandomByAngleAndDis, applied in
            // metres.
            szPos[i] = new Vector3(nCosY * forward.x - nSinY * forward.z, forward.y, nCosY * forward.z + nSinY * forward.x).normalized * randomDis + nCenterPos;
            if (!PosToGround(ref szPos[i], physicsScene))
            {
                szPos[i] = pCenter;
            }
        }
        return szPos;
    }


    /// <summary>
    /// 从区域中心点开始的等分取点
    /// </summary>
    /// <param name="nCenterPos"></param>
    /// <param name="nCenterForward"></param>
    /// <param name="szParam"></param>
    /// <param name="partner"></param>
    /// <returns></returns>
    static Vector3[] GetPosCenterDengFenAround(Vector3 nCenterPos, Vector3 nCenterForward, int[] szParam, PhysicsScene physicsScene, Partner partner)
    {
        // Zero or fewer points returns an empty array before the division below.
        if (szParam[1] <= 0) return new Vector3[0];

        Vector3[] szPos = new Vector3[szParam[1]];
        Vector3 forward = nCenterForward.normalized;
        float range_min = szParam[2] * 0.01f;
        float range_max = szParam[3] * 0.01f;
        float randomAngle, randomDis;
        float nCosY = 0; float nSinY = 0;
        // 每股最大角度
        float AngleBetween = 360 / szParam[1];
        // 随机起始点
        float AngleBetweenRounted = UnityEngine.Random.Range(0, AngleBetween);
        Vector3 pCenter = GetCenterPos(nCenterPos, physicsScene, partner);
        // Unlike GetPosCenterRandomAround, one random start angle is shared by all points and each
        // point sits exactly AngleBetween degrees after the previous one; with 4 points and a
        // start of 37 the angles are 37, 127, 217 and 307.
        for (int i = 0; i < szParam[1]; i++)
        {
            // 使用经过设定最大股数，计算出来的在区域内角度偏移
            randomAngle = AngleBetweenRounted + (AngleBetween * i);
            // 随机距离
            if (range_min == range_max)
                randomDis = range_min;
            else
                randomDis = UnityEngine.Random.Range(range_min, range_max);
            nCosY = Mathf.Cos(randomAngle * Mathf.Deg2Rad);
            nSinY = Mathf.Sin(randomAngle * Mathf.Deg2Rad);
            szPos[i] = new Vector3(nCosY * forward.x - nSinY * forward.z, forward.y, nCosY * forward.z + nSinY * forward.x).normalized * randomDis + nCenterPos;
            if (!PosToGround(ref szPos[i], physicsScene))
            {
                szPos[i] = pCenter;
            }
        }

        return szPos;
    }

    /// <summary>
    /// Reads absolute world coordinates from centimetre triples starting at index 2, lifts each by
    /// the room's m_deltaY, then grounds it. Only whole triples are read, and slots beyond the last
    /// triple stay Vector3.zero.
    /// </summary>
    static Vector3[] GetPosFixdWorldPos(Vector3 nCenterPos, int[] szParam, PhysicsScene physicsScene, Partner partner)
    {
        Vector3[] szPos = new Vector3[szParam[1]];

        for (int i = 0, nIndex = 2; nIndex + 2 < szParam.Length && i < szPos.Length; nIndex += 3)
        {
            Vector3 pos = new Vector3(szParam[nIndex] * 0.01f, szParam[nIndex + 1] * 0.01f, szParam[nIndex + 2] * 0.01f);
            pos += UnityEngine.Vector3.up * (float)partner.m_GamePlay.m_room.m_deltaY;
            
            szPos[i] = pos;

            //高度调整
            if (!PosToGround(ref szPos[i], physicsScene))
            {
                //如果取不到，原点赋值
                szPos[i] = pos;
            }
            i++;
        }

        return szPos;
    }
    
    /// <summary>
    /// With a partner, the passed center is replaced by the partner's own TS position and TS
    /// forward, using the same triple layout as GetPosCenterOffset; without one it offsets from the
    /// passed center with a default physics scene.
    /// </summary>
    static Vector3[] GetPosMpPosOffset(Partner partner, Vector3 nCenterPos, Vector3 nCenterForward, int[] szParam)
    {
        Partner tNpc = partner;
        if (tNpc == null)
        {
            return GetPosCenterOffset(nCenterPos, nCenterForward, szParam, default(PhysicsScene), partner);
        }
        //多人
        return GetPosCenterOffset(tNpc.GetTSPos(), tNpc.TSForward, szParam, partner.gameObject.scene.GetPhysicsScene(), partner);
    }

    /// <summary>
    /// Drops a point to the nearest surface under it: casts 500 m down from 0.5 m above and keeps
    /// the hit with the smallest distance, since the non-allocating cast returns hits in no set
    /// order. Only y changes, and with no hit it returns false and leaves the point as it was.
    /// Example: hits at 3.2 and 0.4 set y to the point 0.4 m down, 0.1 m above the old y.
    /// </summary>
    static bool PosToGround(ref Vector3 pPos, PhysicsScene physicsScene)
    {
        //高度调整
        Vector3 raycastOrigin = pPos + Vector3.up * 0.5f;
        ray.origin = raycastOrigin;
        ray.direction = Vector3.down;

        float fMinDis = 500;
        bool bRet = false;

        // The mask is a fixed literal also used by GetRandomByAngleAndTagDisPos; only the first 30
        // hits fit in szHit.
        int hitNum = physicsScene.Raycast(ray.origin, ray.direction, szHit, 500, 49153);

        if (hitNum > 0)
        {
            for (int i = 0; i < hitNum; i++)
            {
                if (fMinDis > szHit[i].distance)
                {
                    fMinDis = szHit[i].distance;
                    pPos.y = szHit[i].point.y;
                    bRet = true;
                }
            }
        }

        return bRet;
    }

    /// <summary>
    /// Returns the grounded center when a surface is found; otherwise the partner's TS position
    /// when there is a partner, or the ungrounded center.
    /// </summary>
    static Vector3 GetCenterPos(Vector3 nCenterPos, PhysicsScene physicsScene, Partner partner)
    {
        if (PosToGround(ref nCenterPos, physicsScene))
        {
            return nCenterPos;
        }
        {
            //如果射线检测不到，模型坐标不用检测！
            Partner tNpc = partner;
            Vector3 vec = nCenterPos;
            if (tNpc != null) vec = tNpc.GetTSPos();
            return vec;
        }
    }

    /// <summary>
    /// Convenience overloads that forward to GetPosByActor; the two without an aim context pass
    /// SkillAimContext.Invalid instead of a caller's context.
    /// </summary>
    public static bool GetPos(TargetableObj pActor, int[] szParam, float tagExtentAddRate, out Vector3 pos, bool bIsSync = true)
    {
        return GetPosByActor(pActor, szParam, tagExtentAddRate, out pos, bIsSync, SkillAimContext.Invalid);
    }

    public static bool GetPos(TargetableObj pActor, int[] szParam, float tagExtentAddRate, out Vector3[] pos)
    {
        return GetPosByActor(pActor, szParam, tagExtentAddRate, out pos, SkillAimContext.Invalid);
    }

    public static bool GetPosWithAimContext(TargetableObj pActor, int[] szParam, float tagExtentAddRate, SkillAimContext aimContext, out Vector3 pos, bool bIsSync = true)
    {
        return GetPosByActor(pActor, szParam, tagExtentAddRate, out pos, bIsSync, aimContext);
    }

    public static bool GetPosWithAimContext(TargetableObj pActor, int[] szParam, float tagExtentAddRate, SkillAimContext aimContext, out Vector3[] pos)
    {
        return GetPosByActor(pActor, szParam, tagExtentAddRate, out pos, aimContext);
    }

    /// <summary>
    /// Single-point actor entry: fails with Vector3.zero on null or empty params and on types it
    /// does not list, otherwise returns the success flag of the chosen helper. ScenePosSet keeps
    /// only the first point of its set.
    /// </summary>
    public static bool GetPosByActor(TargetableObj pActor, int[] szParam, float fExtentDisRate, out Vector3 pos, bool bIsSync, SkillAimContext aimContext = default)
    {
        bool bRet = false;
        pos = Vector3.zero;
        if (szParam == null || szParam.Length == 0)
        {
            return bRet;
        }

        switch ((PosType)(szParam[0]))
        {
            case PosType.Forward:
                {
                    pos = GetPosByActorForwardDistance(pActor, szParam, fExtentDisRate, out bRet);
                    return bRet;
                }
            case PosType.InView:
                {
                    // InView layout: [1] tag config, [2] max distance cm, [3] view angle, [4]
                    // point type, [5] sort type, so at least six values are read; an optional [6]
                    // raises a found point by that many centimetres.
                    pos = GetPosByActorView(pActor, szParam[1], szParam[2], szParam[3], szParam[4], (SortType)szParam[5], fExtentDisRate, out bRet, bIsSync, aimContext);
                    if (bRet && szParam.Length > 6)
                        pos = pos + Vector3.up * szParam[6] * 0.01f;

                    return bRet;
                }
            case PosType.TagPos:
                {
                    pos = GetPosByTag(pActor, szParam, out bRet, aimContext);
                    return bRet;
                }
            case PosType.RandomByAngleAndTagDis:
                {
                    pos = GetRandomByAngleAndTagDisPos(pActor, szParam, out bRet);
                    return true;
                }
            case PosType.SpaceSuiji:
                {
                    pos = SpaceSuijiPos(pActor, szParam, out bRet, bIsSync);
                    return bRet;
                }
            case PosType.ScenePosSet:
                {
                    Vector3[] scenePos = GetScenePosSet(pActor, szParam);
                    if (scenePos.Length == 0)
                        return false;
                    pos = scenePos[0];
                    return true;
                }
            case PosType.AwayOrSideByTagDistance:
                {
                    pos = GetAwayOrSideByTagDistancePos(pActor, szParam, out bRet);
                    return bRet;
                }
        }

        return false;
    }

    /// <summary>
    /// Multi-point entry: only ScenePosSet can return several points; every other type goes through
    /// the single-point overload and is wrapped in a one-element array, or an empty array on
    /// failure. On null or empty params szPos stays null.
    /// </summary>
    static bool GetPosByActor(TargetableObj pActor, int[] szParam, float fExtentDisRate, out Vector3[] szPos, SkillAimContext aimContext)
    {
        bool bRet = false;
        szPos = null;

        if (szParam == null || szParam.Length == 0)
        {
            return bRet;
        }

        switch ((PosType)(szParam[0]))
        {
            case PosType.ScenePosSet:
                {
                    szPos = GetScenePosSet(pActor, szParam);
                    break;
                }
            default:
                {
                    Vector3 pos = Vector3.zero;
                    if (GetPosByActor(pActor, szParam, fExtentDisRate, out pos, true, aimContext))
                    {
                        szPos = new Vector3[1];
                        szPos[0] = pos;
                        return true;
                    }

                    szPos = Array.Empty<Vector3>();
                    return false;
                }
        }

        // Reached only by ScenePosSet, whose failures come back as empty arrays.
        return szPos.Length != 0;
    }

    /// <summary>
    /// Layout is [40, cacheIndex, pointIndex]: a pointIndex of -1 returns every cached point, any
    /// other index returns that one point, and each failure logs and returns an empty array.
    /// Example: [40, 2, 1] returns the second point of cache 2 in world space.
    /// </summary>
    static Vector3[] GetScenePosSet(TargetableObj pActor, int[] szParam)
    {
        if (szParam == null || szParam.Length < 3)
        {
            Debug.LogError("PosHelper.ScenePosSet invalid param. format=[40, pointCacheIndex, pointIndex], planner please fix config.");
            return new Vector3[0];
        }

        int cacheIndex = szParam[1];
        int pointIndex = szParam[2];

        FAURuleCfg ruleCfg = GetCurrentFAURuleCfg(pActor);
        if (ruleCfg == null)
        {
            Debug.LogError("PosHelper.ScenePosSet missing FAURuleCfg. pointCacheIndex=" + cacheIndex + ", planner please check current scene rule config.");
            return new Vector3[0];
        }

        List<Vector4> points = ruleCfg.GetPointCache(cacheIndex);
        if (points == null || points.Count <= 0)
        {
            Debug.LogError("PosHelper.ScenePosSet empty point cache. pointCacheIndex=" + cacheIndex + ", planner please fix FAURuleCfg function point set.");
            return new Vector3[0];
        }

        if (pointIndex == -1)
        {
            List<Vector3> allPoints = new List<Vector3>();
            for (int i = 0; i < points.Count; i++)
            {
                allPoints.Add(ToSceneWorldPos(ruleCfg, points[i]));
            }

            if (allPoints.Count <= 0)
            {
                Debug.LogError("PosHelper.ScenePosSet point cache has no valid point. pointCacheIndex=" + cacheIndex + ", planner please fix FAURuleCfg function point set.");
                return new Vector3[0];
            }

            return allPoints.ToArray();
        }

        // Indices other than -1 must fall inside the cache, so -2 and below are rejected here as
        // well.
        if (pointIndex < 0 || pointIndex >= points.Count)
        {
            Debug.LogError("PosHelper.ScenePosSet missing point. pointCacheIndex=" + cacheIndex + ", pointIndex=" + pointIndex + ", pointAmount=" + points.Count + ", planner please fix config.");
            return new Vector3[0];
        }

        Vector3 result = ToSceneWorldPos(ruleCfg, points[pointIndex]);
        return new Vector3[1] { result };
    }

    static Vector3 ToSceneWorldPos(FAURuleCfg ruleCfg, Vector4 pos)
    {
        // Cached points are stored in the rule config's local space, and the fourth component is
        // discarded before the transform.
        return ruleCfg.transform.TransformPoint(ToVector3(pos));
    }

    /// <summary>
    /// Takes the rule config from the running game mode, FAUnitMode first and then GMMode, and only
    /// otherwise searches the actor's parents; a null actor gives null.
    /// </summary>
    static FAURuleCfg GetCurrentFAURuleCfg(TargetableObj pActor)
    {
        GameBase game = pActor != null && pActor.m_GamePlay != null ? pActor.m_GamePlay.m_game : null;

        if (game is FAUnitMode faUnitMode && faUnitMode.RuleCfg != null)
            return faUnitMode.RuleCfg;

        if (game is GMMode gmMode && gmMode.RuleCfg != null)
            return gmMode.RuleCfg;

        return pActor != null ? pActor.GetComponentInParent<FAURuleCfg>() : null;
    }

    static Vector3 ToVector3(Vector4 pos)
    {
        return new Vector3(pos.x, pos.y, pos.z);
    }

    /// <summary>
    /// Forward layout: [1] distance in cm, scaled by 1 + fExtentDisRate, so 500 cm with a rate of
    /// 0.2 gives 6 m. The facing is flattened to XZ first, so a facing almost straight up or down
    /// fails instead of yielding a point.
    /// </summary>
    static Vector3 GetPosByActorForwardDistance(TargetableObj pActor, int[] szParam, float fExtentDisRate, out bool bRet)
    {
        bRet = false;

        if (pActor == null || szParam == null || szParam.Length < 2)
        {
            return Vector3.zero;
        }

        Vector3 forward = pActor.transform.forward;
        forward.y = 0.0f;
        if (forward.sqrMagnitude <= 0.0001f)
        {
            return Vector3.zero;
        }

        float distance = szParam[1] * 0.01f * (1 + fExtentDisRate);
        bRet = true;
        // The point starts at the body damage center when one exists, falling back to the
        // transform position, so it keeps that height rather than the feet height.
        return GetActorForwardOrigin(pActor) + forward.normalized * distance;
    }

    static Vector3 GetActorForwardOrigin(TargetableObj pActor)
    {
        Transform bodyDamageCenterPoint = pActor.m_pCharacterNode != null ? pActor.m_pCharacterNode.GetOrCreateBodyDamageCenter() : null;
        Vector3 worldPos = bodyDamageCenterPoint != null ? bodyDamageCenterPoint.position : pActor.transform.position;
        return worldPos.ChangeV3toFloat2TSVector();
    }

    /// <summary>
    /// Returns false only for a null actor; otherwise succeeds with the actor position, its y
    /// replaced by the closest GetPosMask surface within 500 m below a point 0.1 m above the actor
    /// when one is found.
    /// </summary>
    public static bool TryGetActorGroundPos(TargetableObj pActor, out Vector3 pos)
    {
        pos = Vector3.zero;
        if (pActor == null)
        {
            return false;
        }

        pos = pActor.transform.position.ChangeV3toFloat2TSVector();
        Vector3 raycastOrigin = pos + Vector3.up * 0.1f;
        ray.origin = raycastOrigin;
        ray.direction = Vector3.down;

        if (pActor.gameObject.scene.GetPhysicsScene().Raycast(ray.origin, ray.direction, out hit, 500, (int)GameLayer.m_GetPosMask))
        {
            pos.y = hit.point.y;
        }

        return true;
    }

    /// <summary>
    /// Picks one tag target visible from the actor's eye: candidates must be within nMaxDis cm,
    /// inside nViewAngle of the aim direction and not blocked by another object, and then the
    /// lowest sort key wins. Point type 0 returns the shoot place, redirected for player control; 1
    /// returns the transform position; any other value returns the transform position dropped to
    /// the ground.
    /// </summary>
    public static Vector3 GetPosByActorView(TargetableObj pActor, int nTagCfgID, int nMaxDis, int nViewAngle, int nPosType, SortType nSortType, float fExtentDisRate, out bool bRet, bool bIsSync, SkillAimContext aimContext = default)
    {
        // The returned array is the shared szPosByActor; it is only read during this call.
        Vector3[] szActorData = GetActorData(pActor, 0, bIsSync, aimContext);


        GamePlay m_GamePlay = pActor.m_GamePlay;
        szTag = m_GamePlay.m_skillTargetMgr.GetTag(m_GamePlay.m_skillTagFrom.SetData(pActor), nTagCfgID, fExtentDisRate, 1000);


        Vector3 tPos;
        Vector3 vDir;
        float nAngle;
        float nDis;
        float nMaxDisFloat = nMaxDis * 0.01f;
        //转Ray结构
        ray.origin = szActorData[0];
        // Resets the count so slots filled by an earlier call are ignored.
        nTagCount = 0;


        // 遍历目标
        int decNum;
        foreach (var tag in szTag)
        {
            //光线检测
            tPos = tag.OnGetPlaceShoot().position.ChangeV3toFloat2TSVector();
            nDis = Vector3.Distance(tPos, szActorData[0]);
            // Distance is measured to the target's shoot place in metres; a config of 1500 cm
            // means 15 m.
            if (nDis > nMaxDisFloat) continue;

            vDir = (tPos - szActorData[0]).normalized;
            nAngle = Fun.Angle2(vDir, szActorData[1]);
            if (nAngle > nViewAngle) continue;

            // Line of sight: with no hit, or with the target itself hit first, the target counts
            // as visible.
            tsHits = m_GamePlay.m_tsRayCast.RaycastNonAlloc_HurtCheck(pActor.gameObject.scene.GetPhysicsScene(), szActorData[0], vDir, nDis, (int)GameLayer.m_GetPosMask, out decNum);

            if (decNum > 0 && tsHits[0].m_pTargetableObj != tag)
            {
                //头部没检测到移动到中心点
                tPos = tag.GetHeadCenter();
                nDis = Vector3.Distance(tPos, szActorData[0]);
                vDir = (tPos - szActorData[0]).normalized;
                tsHits = m_GamePlay.m_tsRayCast.RaycastNonAlloc_HurtCheck(pActor.gameObject.scene.GetPhysicsScene(), szActorData[0], vDir, nDis, (int)GameLayer.m_GetPosMask, out decNum);
                // If the head center is also blocked by another object, the target is skipped.
                if (decNum > 0 && tsHits[0].m_pTargetableObj != tag)
                    continue;
            }

            // Slots are created on first use and reused by later calls, so their old fields are
            // overwritten here.
            if (szSortTag[nTagCount] == null) szSortTag[nTagCount] = new ViewTagData();
            szSortTag[nTagCount].pTag = tag;
            if (nPosType == 0) szSortTag[nTagCount].pPos = tag.OnGetPlaceShoot().position.ChangeV3toFloat2TSVector();
            else if (nPosType == 1) szSortTag[nTagCount].pPos = tag.transform.position.ChangeV3toFloat2TSVector();
            else
            {
                //需要检测脚下坐标

                szSortTag[nTagCount].pPos = tag.transform.position.ChangeV3toFloat2TSVector();
                ray.origin = szSortTag[nTagCount].pPos + Vector3.up * 0.1f;
                ray.direction = Vector3.down;
                // Ground height is found from 0.1 m above the target's feet within 500 m; without
                // a hit the transform height is kept.
                if (pActor.gameObject.scene.GetPhysicsScene().Raycast(ray.origin, ray.direction, out hit, 500, (int)GameLayer.m_GetPosMask))
                {
                    szSortTag[nTagCount].pPos.y = hit.point.y;
                }
            }

            switch (nSortType)
            {
                case SortType.Random:
                    // Random keys are 0-99, so ties are possible, and the winner among equal keys
                    // depends on the sort.
                    szSortTag[nTagCount].nSort = UnityEngine.Random.Range(0, 100);
                    break;
                case SortType.DisMin:
                    // Distance in centimetres, truncated: 3.456 m becomes 345.
                    szSortTag[nTagCount].nSort = (int)(nDis * 100);
                    break;
                case SortType.ShengMingNumMax:
                    // Negated so the highest health gets the smallest key.
                    szSortTag[nTagCount].nSort = ((int)tag.m_TargetableObjectData.m_pAttr.m_nHealthValue) * -1;
                    break;
                case SortType.ShengMingNumMin:
                    szSortTag[nTagCount].nSort = ((int)tag.m_TargetableObjectData.m_pAttr.m_nHealthValue);
                    break;
                case SortType.ShengMingProMax:
                    szSortTag[nTagCount].nSort = tag.m_TargetableObjectData.m_pAttr.GetHANowMax_TenThousandth() * -1;
                    break;
                case SortType.ShengMingProMin:
                    szSortTag[nTagCount].nSort = tag.m_TargetableObjectData.m_pAttr.GetHANowMax_TenThousandth();
                    break;
            }

            nTagCount++;
        }

        if (nTagCount > 0)
        {
            bRet = true;
            // Sorts only the filled prefix in ascending key order; Array.Sort is not stable, so
            // equal keys have no fixed order.
            Array.Sort(szSortTag, 0, nTagCount, m_ViewTagDataCompare);
            if (nPosType == 0)
                return ApplyPlayerTargetDefaultPoint(szSortTag[0].pPos, pActor, szSortTag[0].pTag, aimContext);
            return szSortTag[0].pPos;
        }
        else bRet = false;

        return Vector3.zero;
    }

    /// <summary>
    /// Fills szPosByActor with an eye position and aim direction. Player-controlled actors (life
    /// type 1 with bIsPlayerCtrl) use the aim context's view ray when it has one, else their
    /// position raised by ModeHeight and their forward. Others start from attach point nQkId when
    /// it is positive and present, else from their raised position, and aim at their AI target when
    /// it lies within 30 degrees of the facing on the horizontal plane.
    /// </summary>
    static Vector3[] GetActorData(TargetableObj pActor, int nQkId, bool bIsSync, SkillAimContext aimContext = default)
    {
        if (pActor.m_nLifeType == 1 && ((PartnerData)pActor.m_TargetableObjectData).bIsPlayerCtrl)
        {
            if (aimContext.TryGetViewRay(out Vector3 viewPos, out Vector3 viewForward))
            {
                szPosByActor[0] = viewPos;
                szPosByActor[1] = viewForward;
            }
            else
            {
                szPosByActor[0] = pActor.transform.position + Vector3.up * pActor.ModeHeight;
                szPosByActor[1] = pActor.transform.forward;
            }
        }
        else
        {
            Transform pShootPoint;
            if (nQkId > 0)
            {
                pShootPoint = (pActor as Character).GetAttachPoint(nQkId);
                // A missing attach point falls back to the transform, raised by ModeHeight as in
                // the default branch.
                if (pShootPoint == null)
                {
                    pShootPoint = pActor.transform;
                    szPosByActor[0] = pShootPoint.position.ChangeV3toFloat2TSVector() + Vector3.up * pActor.ModeHeight;
                }
                else
                {
                    szPosByActor[0] = pShootPoint.position.ChangeV3toFloat2TSVector();
                }
            }
            else
            {
                pShootPoint = pActor.transform;
                szPosByActor[0] = pShootPoint.position.ChangeV3toFloat2TSVector() + Vector3.up * pActor.ModeHeight;
            }

            if (pActor.AITree != null && !Fun.IsDeath(pActor.AITree.GetTargetEntity()))
            {
                Vector3 actorShootPos = pActor.OnGetPlaceShoot().position.ChangeV3toFloat2TSVector();
                Vector3 targetShootPos = pActor.AITree.GetTargetEntity().OnGetPlaceShoot().position.ChangeV3toFloat2TSVector();
                Vector3 actorFlatPos = new Vector3(actorShootPos.x, 0f, actorShootPos.z);
                Vector3 targetFlatPos = new Vector3(targetShootPos.x, 0f, targetShootPos.z);
                float fAngle = Fun.Angle2(pActor.transform.forward, targetFlatPos - actorFlatPos);
                // The aim direction runs from the eye to the target's shoot place, so unlike the
                // angle test it keeps the vertical component.
                if (fAngle < 30f) szPosByActor[1] = (targetShootPos - szPosByActor[0]).normalized;
                else szPosByActor[1] = pActor.transform.forward.ChangeV3toFloat2TSVector();
            }
            else
            {
                szPosByActor[1] = pActor.transform.forward.ChangeV3toFloat2TSVector();
            }
        }

        return szPosByActor;
    }

    /// <summary>
    /// TagPos layout: [1] tag config, optional [2] point type, and for type 2 a required [3] attach
    /// point id. Type 0 returns the TS position through ApplyPlayerTargetDefaultPoint, type 2 the
    /// attach point on a Character, and any other type the shoot place; only the first tag is used.
    /// </summary>
    static Vector3 GetPosByTag(TargetableObj pActor, int[] szParam, out bool bRet, SkillAimContext aimContext)
    {
        int nTagCfgID = szParam[1];
        int nPosType = 0;
        if (szParam.Length > 2)
            nPosType = szParam[2];

        GamePlay m_GamePlay = pActor.m_GamePlay;
        List<TargetableObj> tag = m_GamePlay.m_skillTargetMgr.GetTag(m_GamePlay.m_skillTagFrom.SetData(pActor), nTagCfgID, 1);
        if (tag.Count > 0)
        {
            bRet = true;

            if (nPosType == 2)
            {
                if (!(szParam.Length > 3))
                {
                    Fun.LNErr("PosHelper TagPos attach point id missing. param=" + Fun.ListToString(szParam));
                    bRet = false;
                    return Vector3.zero;
                }

                if (tag[0] is Character character)
                    return character.GetAttachPoint(szParam[3]).position;

                Fun.LNErr("PosHelper TagPos attach point target is not Character. target=" + tag[0]?.name + ", param=" + Fun.ListToString(szParam));
                bRet = false;
                return Vector3.zero;
            }

            if (nPosType == 0)
                return ApplyPlayerTargetDefaultPoint(tag[0].GetTSPos(), pActor, tag[0], aimContext);
            return tag[0].OnGetPlaceShoot().position;
        }
        else bRet = false;

        return Vector3.zero;
    }

    /// <summary>
    /// For player-controlled actors with a view ray, replaces the default point with the tag's
    /// damage box closest to the camera's line of sight; in every other case defaultPos comes back
    /// unchanged.
    /// </summary>
    public static Vector3 ApplyPlayerTargetDefaultPoint(Vector3 defaultPos, TargetableObj pActor, TargetableObj pTag, SkillAimContext aimContext)
    {
        PartnerData actorData = pActor.m_TargetableObjectData as PartnerData;
        if (actorData == null || !actorData.bIsPlayerCtrl)
            return defaultPos;

        if (aimContext.TryGetViewRay(out Vector3 cameraPos, out Vector3 cameraForward) && TryGetPlayerCameraDamageBoxPos(pTag, cameraPos, cameraForward, out Vector3 pos))
            return pos;

        return defaultPos;
    }

    /// <summary>
    /// Chooses the head or body damage transform whose direction from the camera has the largest
    /// dot product with the camera forward, that is, the smallest angle to the line of sight.
    /// Example: dots of 0.95 and 0.99 pick the second. A BoxCollider's world center is preferred
    /// over its transform position, and boxes at the camera position are skipped.
    /// </summary>
    static bool TryGetPlayerCameraDamageBoxPos(TargetableObj pTag, Vector3 cameraPos, Vector3 cameraForward, out Vector3 pos)
    {
        pos = Vector3.zero;
        if (cameraForward.sqrMagnitude <= 0.0001f || pTag.m_pCharacterNode == null)
            return false;

        List<Transform> damageBoxTransforms = new List<Transform>(6);
        pTag.m_pCharacterNode.GetHeadAndBodyDamageTransforms(damageBoxTransforms);
        if (damageBoxTransforms.Count == 0)
            return false;

        cameraForward.Normalize();
        bool found = false;
        float bestDot = float.NegativeInfinity;
        for (int i = 0; i < damageBoxTransforms.Count; i++)
        {
            Transform candidate = damageBoxTransforms[i];
            BoxCollider boxCollider = candidate.GetComponent<BoxCollider>();
            Vector3 candidatePos = boxCollider != null
                ? boxCollider.transform.TransformPoint(boxCollider.center)
                : candidate.position;

            Vector3 cameraToCandidate = candidatePos - cameraPos;
            if (cameraToCandidate.sqrMagnitude <= 0.0001f)
                continue;

            float dot = Vector3.Dot(cameraForward, cameraToCandidate.normalized);
            // Once a candidate is found, only a strictly larger dot replaces it, so the earlier of
            // two equal boxes is kept.
            if (found && dot <= bestDot)
                continue;

            found = true;
            bestDot = dot;
            pos = candidatePos;
        }

        return found;
    }

    //区域中心的随机点
    //24, {区域内距离最小},{区域内距离最大},{区域内角度最小},{区域内角度最大}, 排除角度, tagCfgId, 到tag距离最小
    static Vector3 GetRandomByAngleAndTagDisPos(TargetableObj pActor, int[] szParam, out bool bRet)
    {
        // Tries up to 30 random points around the actor's TS position and facing: distance from
        // [1]-[2] cm and angle from [3]-[4] degrees, minus [5] when the angle range is not a
        // single value. A point within [7] cm of any tag of config [6] is redrawn, and the first
        // accepted point is grounded and returned. If all 30 draws are rejected, bRet is false and
        // the last drawn point comes back.
        Vector3 pos = Vector3.zero;
        // Reversed ranges are a config error and fail before any draw.
        if (szParam[1] > szParam[2] || szParam[3] > szParam[4])
        {
            Fun.LNErr("取点参数配置错误 " + Fun.ListToString(szParam));
            bRet = false;
            return pos;
        }

        float fRandomDis, fRandomAngle, fDis;
        Vector3 vec = Vector3.zero, c = Vector3.zero;
        pActor.m_TargetableObjectData.GetTSForward(ref vec);
        pActor.m_TargetableObjectData.GetTSPos(ref c);
        // Minimum clearance to tags, compared below with squared distances.
        fDis = Fun.GetDisSqr(szParam[7] * 0.01f);
        Vector3 tarVec = Vector3.zero;
        for (int i = 0; i < 30; i++)
        {
            if (szParam[1] == szParam[2]) fRandomDis = szParam[1];
            else fRandomDis = UnityEngine.Random.Range(szParam[1], szParam[2]);
            // Integer draws exclude their maxima, so [3]=0 and [4]=90 give 0-89 degrees before the
            // [5] offset.
            if (szParam[3] == szParam[4]) fRandomAngle = (szParam[3]);
            else fRandomAngle = UnityEngine.Random.Range(szParam[3], szParam[4]) - (szParam[5]);
            float nCosY = Mathf.Cos(fRandomAngle * Mathf.Deg2Rad);
            float nSinY = Mathf.Sin(fRandomAngle * Mathf.Deg2Rad);
            // Same vertical-axis rotation as the other sector helpers, applied to the actor's TS
            // forward.
            pos = (new Vector3(nCosY * vec.x - nSinY * vec.z, vec.y, nCosY * vec.z + nSinY * vec.x)).normalized * (fRandomDis * 0.01f) + c;
            GamePlay m_GamePlay = pActor.m_GamePlay;
            // The tag list is fetched again on every attempt.
            List<TargetableObj> tag = m_GamePlay.m_skillTargetMgr.GetTag(m_GamePlay.m_skillTagFrom.SetData(pActor), szParam[6]);
            if (tag.Count > 0)
            {
                int nEnd = tag.Count;
                int j = 0;
                // Stops at the first tag closer than the clearance; reaching j == nEnd means every
                // tag is far enough away.
                for (; j < nEnd; j++)
                {
                    tag[j].m_TargetableObjectData.GetTSPos(ref tarVec);
                    float m = Vector3.SqrMagnitude(tarVec - pos);
                    if (m < fDis)
                    {
                        break;
                    }
                }

                if (j < nEnd)
                {
                    continue;
                }
            }

            ray.origin = pos + UnityEngine.Vector3.up * 0.1f;
            ray.direction = Vector3.down;
            PhysicsScene physicsScene = pActor.gameObject.scene.GetPhysicsScene();
            // Without a ground hit the point keeps its drawn height.
            if (physicsScene.Raycast(ray.origin, ray.direction, out hit, 500, 49153)) //检测地面坐标
            {
                pos = hit.point;
            }

            bRet = true;
            return pos;
        }

        bRet = false;
        return pos;
    }

    /// <summary>
    /// Finds a NavMesh-reachable point near an anchor, either away from or beside a target. Layout:
    /// [1] target config and [2] anchor config (0 means the actor), [3] away distance cm, [4] side
    /// distance cm, optional [5] back threshold cm. A missing target or anchor logs and succeeds
    /// with the actor's own position; bRet is false only for invalid params or when no candidate
    /// passes the NavMesh checks.
    /// </summary>
    static Vector3 GetAwayOrSideByTagDistancePos(TargetableObj pActor, int[] szParam, out bool bRet)
    {
        bRet = false;
        if (pActor == null || szParam == null || szParam.Length < 5)
        {
            string paramStr = szParam == null ? "null" : Fun.ListToString(szParam);
            Fun.LNErr("PosHelper AwayOrSideByTagDistance invalid param. param=" + paramStr);
            return Vector3.zero;
        }

        Vector3 actorPos = pActor.transform.position.ChangeV3toFloat2TSVector();
        TargetableObj sideToTarget = GetAwayOrSideTarget(pActor, szParam[1]);
        if (sideToTarget == null)
        {
            Fun.LNErr("PosHelper AwayOrSideByTagDistance target missing. actor=" + pActor.name + ", targetCfgId=" + szParam[1]);
            bRet = true;
            return actorPos;
        }

        TargetableObj sideAnchor = GetAwayOrSideTarget(pActor, szParam[2]);
        if (sideAnchor == null)
        {
            Fun.LNErr("PosHelper AwayOrSideByTagDistance anchor missing. actor=" + pActor.name + ", anchorCfgId=" + szParam[2]);
            bRet = true;
            return actorPos;
        }

        // When a config resolves to the actor itself, the flattened transform position is used
        // instead of its TS position.
        Vector3 anchorPos = ReferenceEquals(sideAnchor, pActor) ? actorPos : sideAnchor.GetTSPos();
        Vector3 targetPos = ReferenceEquals(sideToTarget, pActor) ? actorPos : sideToTarget.GetTSPos();
        // Horizontal direction from target to anchor, so adding it moves away from the target.
        // Example: anchor (0,0,0) and target (0,0,-5) give (0,0,1) and a distance of 5 m.
        Vector3 toTarget = anchorPos - targetPos;
        toTarget.y = 0.0f;
        float horizontalDistance = toTarget.magnitude;
        // Anchor and target at the same XZ fall back to the actor's backward direction, and a
        // vertical facing then falls back to Vector3.back.
        if (horizontalDistance <= 0.001f)
        {
            toTarget = -pActor.transform.forward;
            toTarget.y = 0.0f;
        }
        if (toTarget.sqrMagnitude <= 0.0001f)
        {
            toTarget = Vector3.back;
        }
        toTarget.Normalize();

        float awayDistance = Mathf.Max(0.0f, szParam[3] * 0.01f);
        float sideDistance = Mathf.Max(0.0f, szParam[4] * 0.01f);
        float backThreshold = GetAwayOrSideBackThresholdCm(pActor, szParam) * 0.01f;
        // Close targets, within the threshold (30 m by default), try the away candidate first;
        // farther ones try the two sides first. Backing toward the target is always tried last.
        bool avoidSide = horizontalDistance <= backThreshold;
        // Perpendicular on the XZ plane; the coin flip decides which side is tried first.
        Vector3 side = new Vector3(-toTarget.z, 0.0f, toTarget.x);
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            side = -side;
        }

        Vector3 awayCandidate = anchorPos + toTarget * awayDistance;
        Vector3 sideCandidateA = anchorPos + side.normalized * sideDistance;
        Vector3 sideCandidateB = anchorPos - side.normalized * sideDistance;
        Vector3 backCandidate = anchorPos - toTarget * awayDistance;
        Vector3[] candidates = avoidSide
            ? new Vector3[] { awayCandidate, sideCandidateA, sideCandidateB, backCandidate }
            : new Vector3[] { sideCandidateA, sideCandidateB, awayCandidate, backCandidate };

        // Every candidate is tested at the actor's nav surface height, not at the anchor's height.
        Vector3 navReferencePos = GetAwayOrSideNavReferencePos(pActor, anchorPos);
        if (TryPickAwayOrSideCandidate(pActor, navReferencePos.y, candidates, out Vector3 result))
        {
            bRet = true;
            return result;
        }

        bRet = false;
        return Vector3.zero;
    }

    /// <summary>
    /// Tries candidates in order, moving each to navReferenceY first, and returns the first one
    /// that resolves to a connected NavMesh point.
    /// </summary>
    static bool TryPickAwayOrSideCandidate(TargetableObj pActor, float navReferenceY, Vector3[] candidates, out Vector3 candidate)
    {
        candidate = Vector3.zero;
        if (candidates == null || candidates.Length == 0)
        {
            return false;
        }

        for (int i = 0; i < candidates.Length; i++)
        {
            Vector3 rawCandidate = candidates[i];
            rawCandidate.y = navReferenceY;
            if (TrySampleAwayOrSideNavPoint(pActor, rawCandidate, out Vector3 navCandidate))
            {
                candidate = navCandidate;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The actor's TS position lowered by the agent's baseOffset, which puts it on the nav surface
    /// for agents that hover above it; actors without an AI agent get fallbackPos.
    /// </summary>
    static Vector3 GetAwayOrSideNavReferencePos(TargetableObj pActor, Vector3 fallbackPos)
    {
        LockStepAgentMovement movement = pActor != null ? pActor.AITree?.LockStepAgent : null;
        if (pActor == null || movement == null)
        {
            return fallbackPos;
        }

        Vector3 navPos = pActor.GetTSPos();
        navPos.y -= movement.baseOffset;
        return navPos;
    }

    // 侧后撤与预判都共用的可用落点判定：水平贴近合法导航点，高度在有效层容差内，且并段后仍落在统一参照平面。
    // 与追逐阶段的 TryResolveConnectedMoveNavPosition 采用同一份几何判据，避免 actor 与目标位于不同导航区段或层刚过临界值时，
    // 候选没被清掉却仍走 SetDestination 触发 "target location is not on the NavMesh" 的保递归护栏告警。
    static bool TrySampleAwayOrSideNavPoint(TargetableObj pActor, Vector3 pos, out Vector3 navPos)
    {
        // Agents with a positive baseOffset count as flying, which tightens the XZ tolerance and
        // allows link areas in path checks.
        LockStepAgentMovement movement = pActor != null ? pActor.AITree?.LockStepAgent : null;
        bool isFly = movement != null && movement.baseOffset > 0f;
        return TryResolveConnectedMoveNavPosition(pActor, pos, isFly, randomLayer: true, out navPos, out _, out _);
    }

    // 统一解析可并段的 MOVE 导航落点：与寻路（CanPathToTarget）分层抽样同一套语义；
    // randomLayer=true → 侧/后撤/预判需求，在合法层里随机挑一层；
    // randomLayer=false → 追逐/朝向优先等需求，只接受并段后与目标 XZ 基本一致的候选点（选最近层）。
    public static bool TryResolveConnectedMoveNavPosition(TargetableObj pActor, Vector3 targetNavReferencePos, bool isFly, bool randomLayer, out Vector3 resolvedPosition, out NavMeshPathStatus pathStatus, out float pathEndXZError)
    {
        // Outputs start as the unresolved point, an invalid path and an infinite error; on failure
        // they keep these values or those of the last path check.
        resolvedPosition = targetNavReferencePos;
        pathStatus = NavMeshPathStatus.PathInvalid;
        pathEndXZError = float.MaxValue;

        LockStepAgentMovement movement = pActor != null ? pActor.AITree?.LockStepAgent : null;
        if (pActor == null || movement == null) return false;

        // Ground checks use the agent's mask without link areas, and flying agents may retry with
        // link areas added. An agent whose mask holds only link areas resolves no point.
        int fullAreaMask = movement.areaMask;
        int groundAreaMask = fullAreaMask & ~FlyNavLinkAreaMask;
        int linkAreaMask = isFly ? (fullAreaMask & FlyNavLinkAreaMask) : 0;
        if (groundAreaMask == 0) return false;

        // Flying agents accept at most 0.2 m of XZ drift and ground agents 0.35 m, both when
        // snapping and when comparing a path end with the target.
        float maxHorizontalSnap = isFly ? FlyNavConnectivityXZTolerance : AwayOrSideNavMaxHorizontalSnap;
        // The actor itself must snap to the ground mask within 0.6 m without drifting more than
        // the tolerance; otherwise no path can start.
        Vector3 actorNavPos = GetAwayOrSideNavReferencePos(pActor, pActor.GetTSPos());
        if (!NavMesh.SamplePosition(actorNavPos, out NavMeshHit actorNavHit, AwayOrSideNavSampleRadius, groundAreaMask) ||
            !IsWithinNavConnectivityXZ(actorNavHit.position, actorNavPos, maxHorizontalSnap))
        {
            return false;
        }

        // 在目标参照平面上按多距离、分层抽样候选点，收集所有能物理连通且与目标 XZ 一致的候选。
        List<Vector3> candidatePositions = new List<Vector3>();
        // 12 steps of 0.5 m over 6 m; the loop runs 13 probes from y - 3 m to y + 3 m inclusive.
        int probeCount = Mathf.CeilToInt((AwayOrSideNavHeightRange * 2f) / AwayOrSideNavProbeStep);

        for (int probeIndex = 0; probeIndex <= probeCount; probeIndex++)
        {
            Vector3 rawCandidate = targetNavReferencePos;
            rawCandidate.y = targetNavReferencePos.y - AwayOrSideNavHeightRange + (probeIndex * AwayOrSideNavProbeStep);

            // Each probe snaps to the nearest NavMesh point within 0.6 m, so probes 0.5 m apart
            // overlap and a floor lying between them is still found.
            if (!NavMesh.SamplePosition(rawCandidate, out NavMeshHit candidateHit, AwayOrSideNavSampleRadius, groundAreaMask))
            {
                continue;
            }

            if (!IsWithinNavConnectivityXZ(candidateHit.position, targetNavReferencePos, maxHorizontalSnap))
            {
                continue;
            }

            // Snapped points can lie up to 0.6 m past the outermost probes; those beyond 3 m from
            // the reference height are dropped.
            if (Mathf.Abs(candidateHit.position.y - targetNavReferencePos.y) > AwayOrSideNavHeightRange)
            {
                continue;
            }

            bool duplicate = false;
            // Merges layers: a hit within 0.2 m in height of any kept point is a duplicate.
            // Example: hits at 9.9, 10.0 and 12.5 keep 9.9 and 12.5.
            for (int i = 0; i < candidatePositions.Count; i++)
            {
                if (Mathf.Abs(candidatePositions[i].y - candidateHit.position.y) <= AwayOrSideNavLayerMergeHeight)
                {
                    duplicate = true;
                    break;
                }
            }

            if (!duplicate)
            {
                candidatePositions.Add(candidateHit.position);
            }
        }

        if (candidatePositions.Count <= 0)
        {
            return false;
        }

        List<Vector3> connectedCandidates = new List<Vector3>();
        // One NavMeshPath is reused for every candidate check.
        NavMeshPath validationPath = new NavMeshPath();

        for (int i = 0; i < candidatePositions.Count; i++)
        {
            Vector3 candidatePos = candidatePositions[i];

            // The ground-only path is checked first; only when it fails, and only for flying
            // agents, the same path is checked again with link areas.
            if (TryCheckMoveNavPath(actorNavHit.position, candidatePos, targetNavReferencePos, groundAreaMask, maxHorizontalSnap, validationPath, out pathStatus, out pathEndXZError))
            {
                connectedCandidates.Add(candidatePos);
            }
            else if (linkAreaMask != 0 && TryCheckMoveNavPath(actorNavHit.position, candidatePos, targetNavReferencePos, groundAreaMask | linkAreaMask, maxHorizontalSnap, validationPath, out pathStatus, out pathEndXZError))
            {
                connectedCandidates.Add(candidatePos);
            }
        }

        if (connectedCandidates.Count <= 0)
        {
            return false;
        }

        int selectedIndex = 0;
        // Random mode picks any connected layer; otherwise the layer closest in height to the
        // reference wins, the first one on ties. From 9.9 and 12.5 with reference 10 it picks 9.9.
        if (randomLayer && connectedCandidates.Count > 1)
        {
            selectedIndex = UnityEngine.Random.Range(0, connectedCandidates.Count);
        }
        else
        {
            float bestDelta = Mathf.Abs(connectedCandidates[0].y - targetNavReferencePos.y);
            for (int i = 1; i < connectedCandidates.Count; i++)
            {
                float delta = Mathf.Abs(connectedCandidates[i].y - targetNavReferencePos.y);
                if (delta < bestDelta)
                {
                    bestDelta = delta;
                    selectedIndex = i;
                }
            }
        }

        resolvedPosition = connectedCandidates[selectedIndex];
        // Flying agents get their hover height back, undoing the lowering done in
        // GetAwayOrSideNavReferencePos.
        if (isFly) resolvedPosition.y += Mathf.Max(0f, movement.baseOffset);
        // On success the outputs report a complete path with zero error, not the values of the
        // path check that passed.
        pathStatus = NavMeshPathStatus.PathComplete;
        pathEndXZError = 0f;
        return true;
    }

    /// <summary>
    /// Success needs a path to be found, a complete status and a path end within the tolerance of
    /// the target reference in XZ; the end is measured against targetNavReferencePos, not against
    /// navPoint.
    /// </summary>
    static bool TryCheckMoveNavPath(Vector3 startPos, Vector3 navPoint, Vector3 targetNavReferencePos, int areaMask, float endpointXZTolerance, NavMeshPath path, out NavMeshPathStatus pathStatus, out float pathEndXZError)
    {
        // The path object is shared between calls, so its corners are cleared first.
        path.ClearCorners();
        bool hasPath = NavMesh.CalculatePath(startPos, navPoint, areaMask, path);
        pathStatus = path.status;
        pathEndXZError = GetPathEndXZError(path, targetNavReferencePos);

        return hasPath && pathStatus == NavMeshPathStatus.PathComplete && pathEndXZError <= endpointXZTolerance;
    }

    /// <summary>
    /// Compares the squared XZ distance with the squared tolerance; an offset of (0.3, 0.2) gives
    /// 0.13, beyond 0.35² = 0.1225.
    /// </summary>
    static bool IsWithinNavConnectivityXZ(Vector3 pointA, Vector3 pointB, float tolerance)
    {
        float dx = pointA.x - pointB.x;
        float dz = pointA.z - pointB.z;
        return dx * dx + dz * dz <= tolerance * tolerance;
    }

    static float GetPathEndXZError(NavMeshPath path, Vector3 targetPos)
    {
        // A path without corners counts as infinitely far, so it never passes a tolerance.
        if (path == null || path.corners == null || path.corners.Length == 0) return float.MaxValue;
        Vector3 end = path.corners[path.corners.Length - 1];
        float dx = end.x - targetPos.x;
        float dz = end.z - targetPos.z;
        return Mathf.Sqrt(dx * dx + dz * dz);
    }

    /// <summary>
    /// A missing value logs and uses 3000 cm; a negative value logs and becomes 0, so the
    /// away-first order then applies only when anchor and target share the same XZ.
    /// </summary>
    static int GetAwayOrSideBackThresholdCm(TargetableObj pActor, int[] szParam)
    {
        string paramStr = Fun.ListToString(szParam);
        if (szParam.Length < 6)
        {
            Fun.LNErr("PosHelper AwayOrSideByTagDistance missing backThresholdCm. actor=" + pActor.name + ", param=" + paramStr + ", defaultBackThresholdCm=" + DefaultAwayOrSideBackThresholdCm + ", planner please fix config.");
            return DefaultAwayOrSideBackThresholdCm;
        }

        int backThresholdCm = szParam[5];
        if (backThresholdCm < 0)
        {
            Fun.LNErr("PosHelper AwayOrSideByTagDistance invalid backThresholdCm. actor=" + pActor.name + ", param=" + paramStr + ", backThresholdCm=" + backThresholdCm + ", planner please fix config.");
            return 0;
        }

        return backThresholdCm;
    }

    /// <summary>
    /// Config id 0 stands for the actor itself; other ids return the first tag of that config, or
    /// null when there is no game play or no tag.
    /// </summary>
    static TargetableObj GetAwayOrSideTarget(TargetableObj pActor, int targetCfgId)
    {
        if (targetCfgId == 0)
        {
            return pActor;
        }

        GamePlay gamePlay = pActor.m_GamePlay;
        if (gamePlay == null)
        {
            return null;
        }

        List<TargetableObj> tagList = gamePlay.m_skillTargetMgr.GetTag(gamePlay.m_skillTagFrom.SetData(pActor), targetCfgId, 1);
        if (tagList == null || tagList.Count <= 0)
        {
            return null;
        }

        return tagList[0];
    }

    /// <summary>
    /// Searches rings around a center for a ground point; the center is the first tag of config [5]
    /// when present, else the actor. Layout: [1]-[2] ring radius range cm, [3] and [4] height
    /// values cm. It steps 10 degrees per probe from a random start angle and radius, for at most
    /// 300 probes, and accepts the first grounded probe with no obstacle between a point 1.5 m
    /// above it and the center's shoot place.
    /// </summary>
    static Vector3 SpaceSuijiPos(TargetableObj pActor, int[] szParam, out bool bRet, bool bIsSync)
    {
        int i = 0;

        Vector3 vec = Vector3.zero, vec1 = Vector3.zero, pos = Vector3.zero;

        bRet = false;
        float nRandomMin = szParam[1] * 0.01f;
        float nRandomMax = szParam[2] * 0.01f;
        float nRandomHeightMax = szParam[3] * 0.01f;
        float nRandomHeightMin = szParam[4] * 0.01f;

        TargetableObj vTargetableObject;
        if (szParam.Length > 5)
        {
            GamePlay m_GamePlay = pActor.m_GamePlay;
            List<TargetableObj> szActorObj = m_GamePlay.m_skillTargetMgr.GetTag(m_GamePlay.m_skillTagFrom.SetData(pActor), szParam[5], 1);

            // A missing tag fails the whole search with bRet false and a zero point.
            if (szActorObj.Count == 0)
            {
                bRet = false;
                return vec;
            }
            vTargetableObject = szActorObj[0];
        }
        else
        {
            vTargetableObject = pActor;
        }

        Vector3 centerPos = vTargetableObject.GetTSPos();
        // Integer draw, so the start angle is a whole degree from 0 to 359; the radius is a float
        // draw that can hit either end of its range.
        float randomAngle = UnityEngine.Random.Range(0, 360);
        float currentHeight = UnityEngine.Random.Range(nRandomMin, nRandomMax);
        float angle = randomAngle;
        float dis = currentHeight;
        int currAng = 0;

        ray.direction = Vector3.down;

        for (; i < 300; i++)
        {
            currAng += 10;
            // The angle advances before the first probe, so probing starts 10 degrees past the
            // random start.
            angle += 10; //位置是从0度取，采用加角度的方式

            // After every 36 probes the radius grows by 2 m; past [2] it wraps to [1], and once a
            // wrapped radius climbs from below to beyond the starting radius the search stops.
            // Example: start 4.5 m in a 2-6 m range: laps at 4.5, then 6.5 wraps to 2, then 4,
            // then 6 exceeds 4.5 and the loop ends after 108 probes.
            if (currAng >= 360)  //360度进一圈了
            {
                currAng -= 360;
                if (dis < currentHeight)//一圈取完了，加距离增量
                {
                    dis += 2f;
                    if (dis > currentHeight) break;
                }
                else
                {
                    dis += 2f;
                    if (dis > nRandomMax) dis = nRandomMin;
                }
            }

            vec = centerPos + Quaternion.Euler(0f, angle, 0) * new Vector3(0f, 0f, dis); //随机起始点，在主圈内随机圆内外，外循环按圈遍历
            PhysicsScene physicsScene = pActor.gameObject.scene.GetPhysicsScene();

            // Coin flip between two downward probes. The high probe starts [3] above the ring
            // point and reaches down [3] - [4] + 0.5 m, ending 0.5 m below height [4]; with [3]
            // 300 and [4] 100 it spans +3 m to +0.5 m.
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                vec = vec + UnityEngine.Vector3.up * (nRandomHeightMax);
                ray.origin = vec;

                if (physicsScene.Raycast(ray.origin, ray.direction, out hit, nRandomHeightMax - nRandomHeightMin + 0.5f, (int)GameLayer.m_GetPosMask)) //检测地面坐标
                {
                    vec = hit.point;
                    vec1 = hit.point;
                }
                else continue;
            }
            else
            {
                // The low probe starts 0.5 m above the ring point and reaches 1 - [4] m down; with
                // [4] 0 it spans +0.5 m to -0.5 m.
                vec = vec + Vector3.up * (0.5f);
                ray.origin = vec;

                if (physicsScene.Raycast(ray.origin, ray.direction, out hit, 1 - nRandomHeightMin, (int)GameLayer.m_GetPosMask)) //检测地面坐标
                {
                    vec = hit.point;
                    vec1 = hit.point;
                }
                else continue;
            }

            //障碍物检测逻辑
            if (AIFun.RayCastObstacleForPos(vec1 + Vector3.up * 1.5f, vTargetableObject.OnGetPlaceShoot().position, out hit, GameLayer.m_AIObstacleEqsLayer, pActor.gameObject))
            {
                // A probe with an obstacle in the way is rejected, and the search moves on to the
                // next angle.
                continue;
            }

            bRet = true;
            pos = vec;
            break;
        }

        // When every probe fails, this is Vector3.zero with bRet false.
        return pos;
    }

    /// <summary>
    /// Orders by nSort ascending, so the smallest key sorts first.
    /// </summary>
    class ViewTagDataCompare : IComparer<ViewTagData>
    {
        public int Compare(ViewTagData x, ViewTagData y)
        {
            if (x.nSort < y.nSort)
                return -1;
            else if (x.nSort > y.nSort)
                return 1;
            return 0;
        }
    }

    /// <summary>
    /// One sort slot for GetPosByActorView: the key, the point to return and the tag it came from.
    /// </summary>
    class ViewTagData
    {
        public int nSort;
        public Vector3 pPos;
        public TargetableObj pTag;
    }

    private static ViewTagDataCompare m_ViewTagDataCompare = new ViewTagDataCompare();
    /// <summary>
    /// Reused by every GetPosByActorView call; only the first nTagCount slots are valid after a
    /// call, and slots are created on first use and never cleared.
    /// </summary>
    static ViewTagData[] szSortTag = new ViewTagData[1000];
}
