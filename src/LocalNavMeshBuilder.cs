/*
 * Bakes a runtime navmesh over a fixed box around this object and rebuilds it on request, either
 * synchronously or as an async job polled each physics step. OnEnable registers the singleton and
 * creates an empty NavMeshData with the agent settings at nIndex. Update requests collect sources
 * through NavMeshSourceTag, then start the build. A base-scene bake is chained into a source
 * update when it finishes. The optional end callback fires once when an update completes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Debug = UnityEngine.Debug;

/// <summary>
/// A negative order runs OnEnable before scripts with default order, so Ins and the navmesh exist
/// before they use them.
/// </summary>
[DefaultExecutionOrder(-102)]
public class LocalNavMeshBuilder : MonoBehaviour
{
    /// <summary>
    /// Size of the baked box; a tenth of it is also the snapping step for the box centre.
    /// </summary>
    public Vector3 m_Size = new Vector3(80, 20, 80);
    public Transform m_Tracked;
    private NavMeshData m_NavMesh;
    private NavMeshDataInstance m_Instance;

    private AsyncBakeOperation m_Operation = new AsyncBakeOperation();
    private List<NavMeshBuildSource> szBaseSources = new List<NavMeshBuildSource>();
    private List<NavMeshBuildSource> m_Sources = new List<NavMeshBuildSource>();
    
    public float fUpdateRate = 0.3f;
    /// <summary>
    /// Picks the agent build settings and the NavMeshSourceTag slot used for collecting and
    /// flagging sources.
    /// </summary>
    public int nIndex = 0;
    
    public static LocalNavMeshBuilder Ins;
    private NavMeshBuildSettings defaultBuildSettings;
    private Bounds bounds;

    public delegate void Bake_End();
    
    public Bake_End End_CallBack = null;

    public float bakeprogress = 0;


    //给unitask的回调
    public void OnSetBakeStart(Bake_End bake_End = null ,bool syncUpdate = false)
    {
        End_CallBack = bake_End;
        // The update flags are reset before collecting sources, which then fill m_Sources for this
        // slot.
        NavMeshSourceTag.isUpdateList.Clear();
        UpdateNavMesh(syncUpdate);
    }
    
    public void OnUpdateMeshData()
    {
        NavMeshSourceTag.isUpdateList.Clear(); 
        UpdateNavMesh();
    }

    void OnEnable()
    {
        Ins = this;
        Bake();
    }

    void FixedUpdate()
    {
        // bakeType 1 marks a base-scene bake started by UpdateBaseSceneMesh, and 2 marks a source
        // update.
        if (m_Operation.bakeOperation == null)
            return;
        if (!m_Operation.bakeOperation.isDone)
        {
            bakeprogress = m_Operation.bakeOperation.progress;
        }
        else
        {
            bakeprogress = 0f;
            if (m_Operation.bakeType == 1)
            {
                // A finished base bake chains straight into a source update, which replaces the
                // operation with a type 2 one.
                UpdateNavMesh();
            }
            else
            {
                Oncompleted();
                m_Operation.bakeType = 0;
                m_Operation.bakeOperation = null;
            }
        }
    }


    void OnDisable()
    {
        m_Instance.Remove();
        NavMeshSourceTag.isUpdateList[nIndex] = true;
    }

    void UpdateNavMesh(bool syncUpdate = false)
    {
        // Nothing is built when collection reports false, and in that case the end callback is not
        // called.
        if (!NavMeshSourceTag.Collect(ref m_Sources,nIndex))
            return;
        if (syncUpdate)
        {
            if (NavMeshBuilder.UpdateNavMeshData(m_NavMesh, defaultBuildSettings, m_Sources, bounds))
            {
                Oncompleted();
            }
        }
        else
        {
            //更新导航网格
            m_Operation.bakeType = 2;
            m_Operation.bakeOperation = NavMeshBuilder.UpdateNavMeshDataAsync(m_NavMesh, defaultBuildSettings, m_Sources,
                                                                              bounds);
        }
    }

    private System.Action<AsyncOperation> Oncompleted()
    {
        // The callback is cleared after one call, so a later completion without a new callback
        // does nothing.
        if (End_CallBack != null)
        {
            End_CallBack();
            End_CallBack = null;
        }

        return null;
    }

    static Vector3 Quantize(Vector3 v, Vector3 quant)
    {
        // Floors to a multiple of the step: with step (8,2,8), position (13,5,-3) becomes
        // (8,4,-8).
        float x = quant.x * Mathf.Floor(v.x / quant.x);
        float y = quant.y * Mathf.Floor(v.y / quant.y);
        float z = quant.z * Mathf.Floor(v.z / quant.z);
        return new Vector3(x, y, z);
    }

    Bounds QuantizedBounds()
    {
        // Quantize the bounds to update only when theres a 10% change in size
        var center = transform.position;
        Vector3 pos = Quantize(center, 0.1f * m_Size);
        // Only the centre is snapped; the size stays m_Size.
        return new Bounds(pos, m_Size);
    }

    void OnDrawGizmosSelected()
    {
        if (m_NavMesh)
        {
            Gizmos.color = Color.green;
            Gizmos.DrawWireCube(m_NavMesh.sourceBounds.center, m_NavMesh.sourceBounds.size);
        }

        Gizmos.color = Color.yellow;
        var bounds = QuantizedBounds();
        Gizmos.DrawWireCube(bounds.center, bounds.size);
    }

    void Bake()
    {
        m_NavMesh = new NavMeshData();
        m_Instance = NavMesh.AddNavMeshData(m_NavMesh);
        defaultBuildSettings = NavMesh.GetSettingsByIndex(nIndex);
        // Bounds are computed once here, so later movement of the transform does not move the
        // baked box.
        bounds = QuantizedBounds();
    }

    public void UpdateBaseSceneMesh()
    {
        m_Operation.bakeType = 1;
          m_Operation.bakeOperation = NavMeshBuilder.UpdateNavMeshDataAsync(m_NavMesh, defaultBuildSettings, szBaseSources,
                                                                 bounds);
        
    }
}
