/*
 * Static helpers shared by AI behaviour code. They cover enemy and line-of-sight tests, numeric
 * comparisons chosen by OperatorType, NavMesh path building and ground-following path densifying,
 * facing and random-position helpers, and tuning values for threat, vision, following and teleport
 * distances. Target checks funnel through IsEnemy, which the GameObject overload and CanShootObj
 * reuse. Path building tries PathFinder first and falls back to Unity's NavMesh.CalculatePath.
 * GeNavMeshGroundPathList then pushes corners off NavMesh edges and inserts ground-snapped points.
 * Static scratch objects such as currentNavMeshPath, pathFlags, szPathList and szGroundPathList
 * are shared by all callers, so a list returned from them is overwritten by the next call that
 * fills it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using TrueSync;
using JalveDex;
using Object = UnityEngine.Object;


public static class AIFun
{
    public const int m_nBaseAddThreat = 30;//仇恨值基础值
    public const int m_nFootAuidoAddThreat = 2;//玩家走进安全范围 仇恨值增长
    public const float m_TransmistThreatOneValue = 0f;//多人传送仇恨值一次
    public const float m_TransmistThreatAllValue = 50000f;//多人传送仇恨值一次
    public const int m_fNoHurtExitFight = 15;//怪物超过这个时间没有被攻击，怪物就退出战斗

    public const int m_nFootAudioValue = 101;//玩家走动声音
    public const int m_nHideValueChangeRate = 50;//隐藏角色走动，隐藏消耗倍率
    public const float m_TransmistWaitTime = 1f;//传送仇恨值等待时间
    public const float m_LianDuiTransmistWaitTime = 5f; //连队传送等待时间
    public const float m_SmallTransmistWaitTime = 0.3f;//传送太快，客户端拿不到位置
    public const float m_fFovDisRate = 1f;//视野距离倍率
    public const float m_fFovDisVigilantRate = 1.5f;//视野追近距离倍率
    public const float m_fFightTimeRate = 0.6f;//战斗阶段时间倍数
    public const float m_fDefenseTimeRate = 1f;//警戒时间倍数

    /// <summary>
    /// Reused by every NavMesh fallback in GeNavMeshPath and emptied after each use, so it holds no
    /// corners between calls.
    /// </summary>
    private static UnityEngine.AI.NavMeshPath currentNavMeshPath;
    /// <summary>
    /// Receives the PathFinder flags for GeNavMeshGroundPathList; its value is replaced on every
    /// call.
    /// </summary>
    static PathFinder.StraightPathFlags[] pathFlags;
    public const float m_fViewAngle = 20f;//视野角度
    public const float m_fViewDistance = 120f;//视野距离
    public const float m_fViewHigh = 10f;//视野远距离
    public const float m_fViewCd = 5f;//目标被切换 cd时间
    /// <summary>
    /// Scratch rotation written by LookQuaternionTarget; no other method reads it.
    /// </summary>
    private static Quaternion targetRotation;
    public const float m_nRandomRadius = 1.5f;//随机推荐半径 
    public const int m_fRandomSpeed = 3;//随机移动速度 
    public const float m_fAttackMinDis = 1.5f;//做够近距离攻击
    /// <summary>
    /// Holds the last list returned by the skill target manager in BlockMpAimTag.
    /// </summary>
    private static List<TargetableObj> szAllTag;

    private static long GetPhysicsElapsedUs(long startTicks)
    {
        // Converts a Stopwatch timestamp difference to microseconds: with a Frequency of
        // 10,000,000 ticks per second, 25,000 elapsed ticks give 2,500 µs.
        long elapsedTicks = System.Diagnostics.Stopwatch.GetTimestamp() - startTicks;
        return (long)((double)elapsedTicks * 1000000.0 / System.Diagnostics.Stopwatch.Frequency);
    }

    public static LayerMask m_ObstacleLayer
    {
        get
        {
            return GameLayer.m_AIObstacleLayer;
        }
    }
    public static LayerMask m_ObstacleEqsLayer
    {
        get
        {
            return GameLayer.m_AIObstacleEqsLayer;
        }
    }

    /// <summary>
    /// 是否敌对目标
    /// </summary>
    public static bool IsEnemy(TargetableObj pMe, TargetableObj pTarget)
    {
        // Checks run in order and any failure returns false: a destroyed caller, or a target that
        // is dead, the caller itself, uninitialised, m_bYanShening-flagged, disabled or
        // undamageable, a force pair that Force.GetForce reports true, or a target the AI manager
        // does not accept.
        GameObject pObj = null;
        // nAnimation stays Land throughout, so the area check below rejects targets whose action
        // area type is not Land.
        ActionAreaType nAnimation = ActionAreaType.Land;
        if (Fun.IsDestroy(pMe))
        {
            return false;
        }
        if (BattleCtrl.checkIfDead(pTarget))
        {
            return false;
        }
        if (pMe.Id == pTarget.Id)
        {
            return false;
        }
        if (!pTarget.m_bInitEntityOK)//设备未初始化完毕
        {
            return false;
        }
        if (pTarget.m_TargetableObjectData.m_bYanShening)
        {
            return false;
        }
        if (!pTarget.enabled)
        {
            return false;
        }
        if (!pTarget.CanBeDamged)
        {
            return false;
        }
        if (Force.GetForce(pMe.GetForceType(), pTarget.GetForceType()))
        {
            return false;
        }

        if (!pMe.m_GamePlay.m_aiManager.IsAiTarget(pTarget)) return false;


        pObj = pTarget.gameObject;


        //非主角处理
        if (pMe.AITree)
        {
            // A main-player AI tree accepts any target that passed the shared checks, skipping the
            // shield tag and area checks below.
            if (pMe.AITree.Aiinfo.IsMainPlayer)
            {
                return true;
            }
            if (pObj.CompareTag("ReginsShield"))
                return false;

            //处理指向性AI
            if (!(nAnimation == JalveDex.ActionAreaType.All))
            {
                if (nAnimation != pTarget.m_TargetableObjectData.GetActionAreaType())
                {
                    return false;
                }
            }

        }

        // Callers without an AI tree reach here straight after the shared checks.
        return true;

    }
    public static bool IsEnemy(TargetableObj pMe, GameObject pTarget)
    {
        // A missing GameObject is rejected here; otherwise the TargetableObj found on it goes
        // through the full check.
        if (!pTarget) return false;
        TargetableObj pTargetEntity = Fun.GetTargetableObj(pTarget);
        return IsEnemy(pMe, pTargetEntity);
    }
    /// <summary>
    /// 是否可以射入目标
    /// </summary>
    public static bool CanShootObj(TargetableObj pAttackEntity, TargetableObj pDamageEntity)
    {
        // Shooting permission is exactly the enemy test; no range or line-of-sight check is made.
        return IsEnemy(pAttackEntity, pDamageEntity);
    }
    public static bool ContainsLayer(LayerMask mask, int layer)
    {
        // Tests the layer's bit in the mask: layer 8 is bit value 256, so mask values 256 or 768
        // contain it and 512 does not.
        return ((1 << layer) & mask.value) != 0;
    }

    /// <summary>
    /// 判断比较
    /// </summary>
    public static bool OnBiJiao(float fNum1, float fNum2, OperatorType nOperatorType)
    {
        // Operators other than the five handled return false; Equal uses exact float equality, so
        // values that differ only by rounding compare unequal.
        if (nOperatorType == OperatorType.Greater)
        {
            if (fNum1 > fNum2)
            {
                return true;
            }
            return false;
        }
        else if (nOperatorType == OperatorType.Less)
        {
            if (fNum1 < fNum2)
            {
                return true;
            }
            return false;
        }
        else if (nOperatorType == OperatorType.Equal)
        {
            if (fNum1 == fNum2)
            {
                return true;
            }
            return false;
        }
        else if (nOperatorType == OperatorType.GreaterOrEqual)
        {

            if (fNum1 >= fNum2)
            {
                return true;
            }
            return false;
        }
        else if(nOperatorType == OperatorType.LessOrEqual)
        {
            if (fNum1 <= fNum2)
            {
                return true;
            }
            return false;
        }
        return false;
    }
    /// <summary>
    /// 获取最近的巡逻点下标（跳过已到达的点）
    /// </summary>
    public static int GetClosestPatrolPos(Transform pMe, List<Vector3> waypoints,float arriveDistance)
    {
        // Returns -1 for a missing transform, a null or empty list, or when every point lies
        // within arriveDistance. Example: distances 0.5, 3 and 2 with arriveDistance 1 skip index
        // 0 and return 2.
        int nIndex = -1;
        float closestDistance = Mathf.Infinity;
        if (!pMe || waypoints == null)
        {
            return -1;
        }

        float fdis;
        for (int i = 0; i < waypoints.Count; i++)
        {
            fdis = Vector3.Magnitude(pMe.position - waypoints[i]);
            if (fdis < closestDistance)
            {
                if (fdis < arriveDistance)
                {
                    continue;
                }
                closestDistance = fdis;
                nIndex = i;
            }
        }
        return nIndex;
    }
    public static  bool OnCheckHp(float nRate, TargetableObj targetableObj, OperatorType nOperatorType)
    {
        // GetHP_TenThousandth is compared directly with nRate, so nRate must be given on the same
        // scale.
        float fHp = targetableObj.m_TargetableObjectData.m_pAttr.GetHP_TenThousandth();
        return OnBiJiao(fHp, nRate, nOperatorType);
    }

    public static bool OnCheckDis(Transform Trans, Transform tTarget, float fDis, OperatorType nOperatorType)
    {
        // Uses full world positions, so height differences count toward the distance.
        float fNowDis = Vector3.Distance(Trans.position, tTarget.position);
        return OnBiJiao(fNowDis, fDis, nOperatorType);
    }

    public static bool CheckAttackTime(float nTime1, float nTime2, OperatorType nOperatorType)
    {
        return OnBiJiao(nTime1, nTime2, nOperatorType);
    }

    /// <summary>
    /// 射线检测，视野内被阻挡
    /// </summary>
    public static bool RayCastObstacle(Vector3 tStartPos, Vector3 tEndPoss, out RaycastHit hit, LayerMask m_LLayer, GameObject pTarget, GameObject pMe, bool isCheckOtherTarget = false, TargetableObj pMeEntity = null, string sFrom = "")
    {
        // Returns true when something other than the caller or the target blocks the ray from
        // tStartPos to tEndPoss. Hits are visited in the order the ray cast list gives them. Hits
        // on pMe or its children are skipped, and the out hit holds the last hit examined.
        List<TSHit> hitsList;
        float fDis = 0;
        Vector3 vVr = (tEndPoss - tStartPos).normalized;
        hit = new RaycastHit();
        fDis = Vector3.Distance(tStartPos, tEndPoss);
        Transform objTarget;
        GamePlay gamePlay = Fun.GetGamePlay(pMe);
        int hitCount;
        // pMe's scene is read here, so pMe must be non-null for this call.
        hitsList = gamePlay.m_tsRayCast.RaycastNonAlloc(pMe.gameObject.scene.GetPhysicsScene(), tStartPos, vVr, fDis, m_LLayer, out hitCount);
        if (hitCount < 1)
        {
            return false;
        }
        for (int i = 0; i < hitCount; i++)
        {
            hit = hitsList[i].hit;
            objTarget = hit.transform;
            if (pMe && (objTarget == pMe.transform || objTarget.IsChildOf(pMe.transform)))
            {
                continue;
            }
            // On layers outside the AI damage layer, shield, enhanced-bullet and light-barrier
            // tags count as open. A collider whose damage state is false counts as a block. Other
            // colliders fall through to the checks below.
            if (!ContainsLayer(GameLayer.m_AiDamageLayer, objTarget.gameObject.layer))
            {
                if ((objTarget.gameObject.CompareTag("ReginsShield") || objTarget.gameObject.CompareTag("EnhancedBullets")) || objTarget.gameObject.CompareTag("LightBarrier"))
                {
                    return false;
                }
                //有些攻击不是伤害层，对某些引导弹判断没有阻挡处理
                bool isState = GameObjectExtension.GetDamageState((hit.collider.gameObject));
                if (!isState)
                {
                    return true;
                }
            }
            
            if (objTarget.gameObject.CompareTag("ReginsShield") || objTarget.gameObject.CompareTag("EnhancedBullets")|| objTarget.gameObject.CompareTag("LightBarrier"))
            {
                return false;
            }

            //抵达目标点，无阻挡
            if (objTarget != pTarget.transform && !objTarget.IsChildOf(pTarget.transform))
            {
                if (isCheckOtherTarget)
                {
                    if (IsEnemy(pMeEntity, objTarget.gameObject))
                    {
                        return false;
                    }
                }
                //两个点都穿透了都错误
                if (Vector3.SqrMagnitude(objTarget.position - pTarget.transform.position) < 0.05f)
                {
                    return false;
                }
                return true;
            }

            // Reaching the target first ends the loop, so the view counts as clear.
            break;
        }
        return false;
    }

    /// <summary>
    /// 射线检测，视野内被阻挡
    /// </summary>
    public static bool RayCastObstacleForPos(Vector3 StartPos, Vector3 EndPos, out RaycastHit hit, LayerMask m_LLayer, GameObject pMe)
    {
        // Casts from StartPos toward EndPos and returns true only when a collider other than pMe
        // or its children is hit more than 0.01 short of the end point.
        int nPenetrateCount = 0;
        Vector3 vVr = (EndPos - StartPos).normalized;
        PhysicsScene physicsScene = pMe.scene.GetPhysicsScene();
        float fDis = (EndPos - StartPos).magnitude;
        Vector3 dirNormalized = (EndPos - StartPos).normalized;
        while (true)
        {
            long physicsStart = System.Diagnostics.Stopwatch.GetTimestamp();
            bool isHit = physicsScene.Raycast(StartPos, dirNormalized, out hit, fDis, m_LLayer, QueryTriggerInteraction.UseGlobal);
            MemoryLogger.RecordPhysicsQuery("Raycast", isHit, GetPhysicsElapsedUs(physicsStart));

            if (!isHit)
            {
                break;
            }
            //穿透最大次数；
            if (nPenetrateCount > 3)
            {
                break;
            }
            // The limit is checked before this increment, so the fifth hit ends the loop: at most
            // four hits on pMe are stepped past.
            nPenetrateCount++;
            if (pMe)
            {
                if(hit.transform == pMe.transform|| hit.transform.IsChildOf(pMe.transform))
                {
                    // Restarts 0.1 units beyond the self hit along the same direction.
                    StartPos = hit.point + vVr * 0.1f;
                    continue;
                }
            }
            // Measured from the current StartPos, which moves after self hits. A hit that is not
            // closer than this repeats the same cast until the counter ends the loop, and the
            // method returns false.
            if (hit.distance < Vector3.Distance(StartPos, EndPos) - 0.01f)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// AI 行为按概率发生
    /// </summary>
    public static bool CheckRandomSuccess(int nRand)
    {
        // Random.Range(0, 100) yields 0 to 99, and the roll succeeds when it is at most nRand.
        // nRand 30 succeeds on 31 of 100 values, and 99 or more always succeeds. nRand 0 always
        // fails through this early return.
        if (nRand == 0)
        {
            return false;
        }
        if (UnityEngine.Random.Range(0, 100) > nRand)
        {
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Discards the path flags and returns a new list, which is empty when no path is found.
    /// </summary>
    public static List<Vector3> GeNavMeshPath(Vector3 vStartPos, Vector3 TargetPos,LockStepAgentMovement agent=null, bool isAgentFindPath=true )
    {
        PathFinder.StraightPathFlags[] pathFlags;
        List<Vector3> szPathList = new List<Vector3>();
        GeNavMeshPath(vStartPos, TargetPos, out pathFlags, ref szPathList, agent, isAgentFindPath);
        return szPathList;
    }
    /// <summary>
    /// A given agent overrides both the area mask and the radius (default 0.5). When
    /// isAgentFindPath is set, PathFinder is tried first. Its result is dropped if it fails, gives
    /// fewer than two corners, or gives two corners within about 0.32 units (squared 0.1); Unity's
    /// NavMesh.CalculatePath is then used. Returns false with an empty list when that also yields
    /// fewer than two corners.
    /// </summary>
    public static bool GeNavMeshPath(Vector3 vStartPos, Vector3 TargetPos, out PathFinder.StraightPathFlags[] pathFlags,ref List<Vector3>szPathList, LockStepAgentMovement agent = null, bool isAgentFindPath=true, int nAreaMask= -1)
    {
        Vector3[] routes;
        float radius =0.5f;
        bool b = false;
        if (agent)
        {
            nAreaMask = agent.areaMask;
            radius = agent.radius;
        }
        // pathFlags is only set by PathFinder, so after the NavMesh fallback it holds whatever
        // PathFinder returned, or null if PathFinder was skipped.
        pathFlags = null;
        // The caller's list is cleared first, so its previous contents are always lost.
        szPathList.Clear();
        if (isAgentFindPath)
        {
            b = PathFinder.TryFindPath(vStartPos, TargetPos, 0, radius, nAreaMask, out routes, out pathFlags);
            if (b && routes.Length > 1)
            {
                if (routes.Length > 2)
                {
                    szPathList.AddRange(routes);
                    return true;
                }
                if (Vector3.SqrMagnitude(routes[0] - routes[1]) > 0.1f)
                {
                    szPathList.AddRange(routes);
                    return true;
                }
            }
        }
        if (currentNavMeshPath == null) currentNavMeshPath = new UnityEngine.AI.NavMeshPath();

        NavMesh.CalculatePath(vStartPos,  TargetPos, nAreaMask , currentNavMeshPath);
        if (currentNavMeshPath.corners.Length < 2)
        {
            currentNavMeshPath.ClearCorners();
            return false;
        }
        // Corners are copied out before ClearCorners empties the shared path object.
        szPathList.AddRange(currentNavMeshPath.corners);
        currentNavMeshPath.ClearCorners();
        return true;
    }

    /// <summary>
    /// Fills and returns the static szPathList, so each call returns the same instance and the next
    /// call overwrites it. Uses area mask 3 with PathFinder enabled.
    /// </summary>
    public static List<Vector3> GeNavMeshGroundPathList(PhysicsScene scene, Vector3 vStartPos, Vector3 TargetPos, float fDisStep = 1,float fMaxDis=50)
    {
        szPathList.Clear();
        AIFun.GeNavMeshPath(vStartPos, TargetPos, out pathFlags,ref szPathList, null, true ,3);
        NavMeshHit hit;
        // Only interior corners move; the start and end stay fixed. A corner closer than
        // OffSetPathMaxDis (1.2) to a NavMesh edge is placed 1.2 units from the edge point along
        // the edge normal. For example, a corner 0.5 from an edge ends up 1.2 from it.
        for (int i=1;i< szPathList.Count-1;i++ )
        {
            if (NavMesh.FindClosestEdge(szPathList[i], out hit, NavMesh.AllAreas))
            {
                if (hit.distance < OffSetPathMaxDis)
                {
                    szPathList[i]= hit.position + hit.normal * OffSetPathMaxDis;
                }
            }
        }
        GeNavMeshGroundPath(ref szPathList, scene,fDisStep, fMaxDis);
        return szPathList;
    }

    /// <summary>
    /// Densifies szPathList in place. szGroundPathList keeps a copy of the original corners to
    /// walk, while nIndex tracks where the current segment's end sits in the growing szPathList.
    /// </summary>
    public static void GeNavMeshGroundPath(ref List<Vector3>szPathList, PhysicsScene scene, float fDisStep = 0.2f, float fMaxDis = 50)
    {
        int i = 0;
        float fStep = 0;
        RaycastHit hit;
        Vector3 vVr, vVr2, vVr3, vSth;
        float fAngle;
        bool bAddPath = false;
        int nIndex = 0;

        szGroundPathList.Clear();
        szGroundPathList.AddRange(szPathList);
        i = 0;
        
        // fStep totals the distance covered; once it reaches fMaxDis the walk stops and later
        // segments are left undivided.
        while (i < szGroundPathList.Count - 1)
        {
            bAddPath = false;
            nIndex++;
            // Segments that are nearly level (height change under 0.2) or shorter than fDisStep
            // are kept as they are.
            if (Math.Abs(szGroundPathList[i].y - szGroundPathList[i + 1].y) < 0.2f)
            {
                fStep += Vector3.Distance(szGroundPathList[i], szGroundPathList[i + 1]);
            }
            else if (Vector3.SqrMagnitude(szGroundPathList[i] - szGroundPathList[i + 1])< fDisStep * fDisStep)
            {

                 fStep += Vector3.Distance(szGroundPathList[i], szGroundPathList[i + 1]);
            }
            else
            {
                // Steep, long segments are stepped by fDisStep from their start. Each step is
                // snapped to 0.1 above the sphere-cast ground hit and inserted before the segment
                // end. Ignoring snapping, a straight 0.9-unit segment with fDisStep 0.2 gains
                // points at 0.2, 0.4, 0.6 and 0.8.
                vSth = szGroundPathList[i];
                while (true)
                {
                    vVr = (szGroundPathList[i + 1] - vSth).normalized;
                    vVr2 = vVr * fDisStep;
                    vSth = vSth + vVr2;
                    vVr3 = (szGroundPathList[i + 1] - vSth).normalized;
                    fAngle = Vector3.Angle(vVr, vVr3);
                    
                    // Once a step passes the segment end, the direction to the end reverses (angle
                    // near 180). The point is then pulled back to the end corner and written over
                    // the end's slot, which closes the segment.
                    if (fAngle > 179.9f)
                    {
                        vSth = szGroundPathList[i + 1];
                        bAddPath = true;
                    }
                    if (Fun.GetSpherecastHit(scene,vSth, GameLayer.NpcWalkLayer, out hit, 5))
                    {
                        vSth.y =hit.point.y+0.1f;
                    }
                    if(!bAddPath)
                    {
                        szPathList.Insert(nIndex, vSth);
                        nIndex++;
                    }
                    else
                    { 
                        szPathList[nIndex] = vSth;
                        
                        break;
                    }
                    fStep += fDisStep;

                    if (fStep >= fMaxDis)
                    {
                        break;
                    }

                }

                if (fStep >= fMaxDis)
                {
                    break;
                }
            }
            i++;
        }
    }

    /// <summary>
    /// Builds a debug string of each point's index and x, y, z; returns "no Path" for a null or
    /// empty array.
    /// </summary>
    public static string UpdateRemainingDistance(Vector3[]  szPathList)
    {
        int i = 0;
        string str2 = "";
        if (szPathList == null || szPathList.Length < 1)
            return "no Path";

        for (i = 0; i < szPathList.Length; i++)
        {
            str2 = str2 + "=========[" + i.ToString() + "]========" + szPathList[i].x.ToString() + "==" + szPathList[i].y.ToString() + "==" + szPathList[i].z.ToString();
        }
        return str2;
    }

    private static System.Random random = new System.Random();

    /// <summary>
    /// Draws from the shared System.Random, giving a non-negative value below int.MaxValue; values
    /// are not guaranteed unique.
    /// </summary>
    public static int GetID()
    {
        int nID;
        nID = random.Next();
        return nID;
    }
    /// <summary>
    /// 获得p3在线段p1p2上的最近点
    /// </summary>
    /// <param name="p1">线段起点</param>
    /// <param name="p2">线段终点</param>
    /// <param name="p3">已知点</param>
    /// <returns></returns>
    public static Vector3 GetClosestPoint(Vector3 p1, Vector3 p2, Vector3 p3)
    {

        // Projects p3 onto the segment and clamps the ratio to 0..1. Example: p1 (0,0,0), p2
        // (10,0,0) and p3 (4,3,0) give projection 4, ratio 0.4 and result (4,0,0). A p3 of
        // (-2,3,0) clamps to p1.
        Vector3 p1p3 = p3 - p1;
        Vector3 p1p2 = p2 - p1;
        float p1_2 = Vector3.Dot(p1p3, p1p2.normalized); // 投影长度
        p1_2 /= p1p2.magnitude;
        var ratio = Mathf.Clamp01(p1_2);
        return p1 + p1p2 * ratio;
    }

    /// <summary>
    /// 朝向目标点，只保留水平旋转
    /// </summary>
    public static bool LookAtTarget(Vector3 TargetPos, Transform transform)
    {
        // Only yaw is kept after LookAt, and the method always returns false.
        transform.LookAt(TargetPos);
        Vector3 euler_angle = transform.eulerAngles;
        transform.eulerAngles = new Vector3(0, euler_angle.y, 0);
        return false;
    }
    /// <summary>
    /// 平滑转向目标点
    /// </summary>
    public static bool LookQuaternionTarget( Vector3 TargetPos, Transform transform, float fAngularSpeed,float angle=8f)
    {
        // Returns false without turning when CheckHaveQuaternion reports no horizontal offset or
        // an angle under the threshold. Otherwise it slerps by fAngularSpeed × deltaTime, so the
        // facing only approaches the target over several frames.
        if (!CheckHaveQuaternion(TargetPos, transform, out Vector3 vDir,angle))
            return false;

        targetRotation = Quaternion.LookRotation(vDir, transform.up);
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, fAngularSpeed * Time.deltaTime);
        return true;
    }
    public static bool CheckHaveQuaternion( Vector3 TargetPos, Transform transform,out Vector3 vDir,float angle=8f)
    {
        // The target is flattened to the transform's height so only horizontal direction counts; a
        // target straight above or below gives a zero direction and false.
        TargetPos.y = transform.position.y;

        Vector3 targetDir;
        float fAngle;
        targetDir = TargetPos - transform.position;
        //计算两者夹角
        targetDir.y = 0;
        vDir = targetDir;
        fAngle = Fun.Angle2(transform.forward, targetDir);
        if (targetDir == Vector3.zero)
        {
            return false;
        }
        // An absolute angle under the threshold (8 by default) counts as already facing.
        if (Math.Abs(fAngle) < angle)
        {

            return false;
        }
        return true;
    }
    public static bool BlockSelfMpAimTag(TargetableObj pObj, Partner pMainPar, float fAimAngle, float fAimDis)
    {
        return BlockMpAimTag(pObj, pMainPar, fAimAngle, fAimDis);
    }

    static bool BlockMpAimTag(TargetableObj pObj, Partner pMp, float fAimAngle, float fAimDis)
    {
        if (pMp == null)
            return false;
        Transform pPlayerTrans = pObj.OnGetPlaceShoot();
        if (pPlayerTrans == null)
            return false;
        Vector3 vv;


        vv = Fun.ChangeV3toFloat2TSVector(pPlayerTrans.position);
        float fDisSqr=Fun.GetDisSqr(fAimDis);
        szAllTag = pObj.m_GamePlay.m_skillTargetMgr.GetAllTag();
        foreach (var item in szAllTag)
        {
            if (Fun.IsDeath(item))
            {

                continue;
            }
            if (item.m_bInitEntityOK == false)
            {
                continue;
            }
            if (item.m_TargetableObjectData.m_nFightState != FightState.Normal)
            {
                continue;
            }
            if (Force.GetForce(item.GetForceType(), pMp.m_pData.Forcetype))
            {
                continue;
            }
            pPlayerTrans = item.OnGetPlaceShoot();

            if (pPlayerTrans == null)
            {
                continue;
            }
            vv = Fun.ChangeV3toFloat2TSVector(pPlayerTrans.position);
        }
        return false;
    }

    /// <summary>
    /// 玩家的当前位置到圆心的距离和圆心和最佳攻击点，在这个区间内为true
    /// </summary>
    public static bool IsInBestAttackPos(Vector3 szTargetAttackPos,Vector3 vTargetPos, float fMinDis,float fMaxDis)
    {
        // Compares the squared distance with Fun.GetDisSqr of each bound; both comparisons are
        // strict, so a value equal to either bound gives false.
        float vDis = Vector3.SqrMagnitude(szTargetAttackPos- vTargetPos);
        if(vDis> Fun.GetDisSqr(fMinDis)&& vDis< Fun.GetDisSqr(fMaxDis))
        { 
            return true;
        }
        return false; 
    }
    /// <summary>
    /// 在圆周上取一个随机点
    /// </summary>
    /// <returns></returns>
    public static Vector3 GetRandomInsideUnitCircle(float fMaxRadius,float nMinRadius=1f)
    {
        // Picks a radius between nMinRadius and fMaxRadius and one of n evenly spaced directions
        // on the XZ plane, where n is 6, 7 or 8. Example: n = 8 gives 45° spacing, and index 2
        // gives angle π/2, so the point is (r, 0, 0).
        float r = UnityEngine.Random.Range(nMinRadius, fMaxRadius);
        int n = UnityEngine.Random.Range(6, 9);
        float isep = Mathf.PI * 2 / n;
        n = UnityEngine.Random.Range(0, n);
        Vector3 vPoint = new Vector3(r * Mathf.Sin(isep * n), 0, r * Mathf.Cos(isep * n));
        return vPoint;
    }

    public static float OnAgentTheta()
    {
        // Returns 2π/5 radians, about 1.2566 (72°).
        float fTheta = Mathf.PI * 2 / 5;
        return fTheta;
    }

    public static float GetPatrolGeneralWaitTime(float[] szData)
    {
        // A null array gives 0. With fewer than 12 entries, entry 5 is returned, which needs at
        // least six entries. Otherwise the result is a random integer from floor(entry 10) up to
        // but excluding floor(entry 11); for example, 2.7 and 5.2 give 2, 3 or 4.
        if (szData == null)
            return 0;
        if (szData.Length < 12)
            return szData[5];
        return UnityEngine.Random.Range(Mathf.FloorToInt(szData[10]), Mathf.FloorToInt(szData[11]));
    }
    public static Vector3 GetVerticalDir(Vector3 _dir)
    {
        // Returns a horizontal direction perpendicular to _dir's x/z part: (1,0,1) gives (-1,0,1)
        // normalised. Zero z is checked first and gives (0,0,-1), so a zero vector also gives
        // (0,0,-1).
        if (_dir.z == 0f)
        {
            return new Vector3(0f, 0f, -1f);
        }
        if (_dir.x == 0f) return new Vector3(-1f, 0f, 0f);
        return new Vector3(-_dir.z / _dir.x, 0f, 1f).normalized;
    }

    /// <summary>
    /// 获取寻路NavMesh上的位置
    /// </summary>
    /// <param name="m_pMe"></param>
    /// <param name="nForwardType"></param>
    /// <param name="vForwrad"></param>
    /// <returns></returns>
    public static Vector3 GetNavMeshPos(TargetableObj m_pMe, int nForwardType, Vector3 vForwrad)
    {
        // Type 1 uses the owner's forward when owner data exists, otherwise the caller's. Type 2
        // uses the caller's forward, and any other value keeps vForwrad. The aim point is 50 units
        // ahead.
        if (nForwardType == 1)
        {
            if (m_pMe.m_TargetableObjectData.m_pOwnerData != null)
            {
                vForwrad = m_pMe.m_TargetableObjectData.m_pOwnerData.m_pTargetableObj.transform.forward;
            }
            else
            {
                vForwrad = m_pMe.transform.forward;
            }
        }
        else if (nForwardType == 2)
        {
            vForwrad = m_pMe.transform.forward;
        }
        Vector3 vStartPos = m_pMe.transform.position + (vForwrad) * 50;
        bool bNavMesh = false;
        // NavMesh.Raycast returns true when the NavMesh line is interrupted, so hit.position is
        // the farthest reachable point toward the aim point.
        bNavMesh = NavMesh.Raycast(m_pMe.transform.position + Vector3.up, vStartPos, out var hit, -1);
        if (bNavMesh)
        {
            vStartPos = hit.position;
        }
        else
        {
            // Otherwise a ray is cast straight down from the aim point with m_fViewAngle (20) as
            // its length. The ground hit is then snapped onto the NavMesh within 0.5. If that ray
            // misses, the raw aim point is returned.
            PhysicsScene physicsScene = m_pMe.gameObject.scene.GetPhysicsScene();
            long physicsStart = System.Diagnostics.Stopwatch.GetTimestamp();
            bool isHit = physicsScene.Raycast(vStartPos, Vector3.down, out var hit1, m_fViewAngle, 49281, QueryTriggerInteraction.UseGlobal);
            MemoryLogger.RecordPhysicsQuery("Raycast", isHit, GetPhysicsElapsedUs(physicsStart));
            if (isHit)
            {
                vStartPos = hit1.point;
                vStartPos = m_pMe.m_GamePlay.m_aiManager.GetSampleNavMeshPosition(vStartPos, 0.5f, -1);
            }
        }
        return vStartPos;

    }


    public static  void LogError(string sMsg)
    {
      
    }
    /// <summary>
    /// 获取AI 向上跳跃速度
    /// </summary>
    /// <param name="fHeight"></param>
    /// <returns></returns>
    public static float GetAiJumpSpeed(float fHeight)
    {
        // Heights above m_fViewAngle (20) give 30, all others 15.
        if(fHeight> AIFun.m_fViewAngle)
        {
            return 30;
        }
        return 15;
    }

    public static int m_fExitFight = 30;
    public static int m_fTDExitFight = 50;
    public static int m_fGMExitFight = 50;//怪物和基地离开战斗的时间
    public static int[] m_szPartnerFollowDistance = new int[] { 8,8 ,8,8 };    //警卫玩家在路上的跟随距离
    public static int[] m_szPartnerFollowCloseDistance = new int[] { 4, 4, 4, 4 };    //警卫玩家在路上的跟随近距离
    public static float m_szPartnerFollowChangeMoveTypeDis = 12;//伙伴炸弹炸过去默认到达传输点的距离
    public static float m_szCallEntityFollowChangeMoveTypeDis = 10;//伙伴炸弹炸过去默认到达传输点的距离
    public static int[] m_szRangeOrderFightRate = new int[]{ 1,1,1,1};    //远程警卫出击率

    public static int m_nRobotFollowCloseDistance = 4;    //常规兵贴身率（治疗，舰载机，器灵）
    public static int m_nRobotFollowDistance = 8;    //常规兵跟随距离（治疗，舰载机，器灵）

    public static int m_nHuSongFollowDistance = 10;    //护送NPCz
    /// <summary>
    /// 甄选
    /// </summary>
    public static float m_szPartnerFollowDistance_zx = 8;    //警卫玩家在路上的跟随距离


    /// <summary>
    /// 体位传送
    /// </summary>
    public static float m_szPartnerTransferDistance_zx = 8;    //警卫玩家瞬移到体位传送距离
    public static float m_szPartnerTuCiDistance_zx = 6;    //警卫玩家突刺距离

    /// <summary>
    /// 移动间隔
    /// </summary>
    public static float m_szReMoveTime_zx = 0.1f;//警卫玩家移动间隔

    public static float m_fMeleeDefaulDistance = 1.6f;
    public static float m_fMeleeDefaultOffDis = 1f;

    public static bool IsDuoRen = true;    

    /// <summary>
    /// 技能切换最小攻击距离
    /// </summary>
    public static float m_fSkillChangeMinAttackDis = 15;

    public static float m_fPartnerTransferDis = 20;    //警卫玩家瞬移到最优奔跑距离
    public static float m_ffPartnerTransferYDis = 10;    //警卫玩家瞬移到最优奔跑距离

    public static float m_ffPartnerTransferDisTime = 5;    //警卫玩家瞬移到最优奔跑距离
    public static float m_ffPartnerTransferYDisTime = 5;    //警卫玩家瞬移到最优奔跑距离

    public static float m_fRobotTransferYDis = 4;    //职业兵瞬移到最优奔跑距离
    public static float m_fRobotTransferYDisTime = 2;    //职业兵瞬移到最优奔跑时间


    public static float m_fHuSongTransferDis = 30;    //护送瞬移到最优奔跑距离
    public static float m_fHuSongTransferYDis = 4;    //护送瞬移到最优奔跑距离
    public static float m_fHuSongTransferDisTime = .5f;    //护送瞬移到最优奔跑距离
    public static float m_fHuSongTransferYDisTime = .5f;    //护送瞬移到最优奔跑距离


    public static float m_szPartnerRunDistance_zx = 8;    //警卫玩家瞬移到最优奔跑距离
    public static float m_szPartnerRunYDistance_zx = 10;    //警卫玩家瞬移到最优奔跑距离

    public static float m_fPartnerTransferDisTime_zx = 1.5f;    //警卫玩家瞬移到最优奔跑距离
    public static float m_fPartnerTransferYDisTime_zx = 2.5f;    //警卫玩家瞬移到最优奔跑距离


    public static float m_fFindPosCD = 0.5f;


    public static float m_FindPosAngle = 90;
    /// <summary>
    /// Static path buffer filled and returned by GeNavMeshGroundPathList; every caller shares this
    /// instance.
    /// </summary>
    public static List<Vector3> szPathList = new List<Vector3>();
    /// <summary>
    /// Distance that interior corners near a NavMesh edge are pushed out to.
    /// </summary>
    static float OffSetPathMaxDis = 1.2f;  

  
    /// <summary>
    /// Working copy of the original corners for GeNavMeshGroundPath, rebuilt on every call.
    /// </summary>
    public static List<Vector3> szGroundPathList = new List<Vector3>();
}
