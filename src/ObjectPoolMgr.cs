using UnityEngine;

/// <summary>The pool of reusable objects: its root object holds the objects put back.</summary>
public class ObjectPoolMgr
{
    private static ObjectPoolMgr s_pInst;
    public static ObjectPoolMgr Inst => s_pInst ??= new ObjectPoolMgr();

    private Transform m_pSelfTrans;

    /// <summary>The pool's root (made on first use).</summary>
    public Transform selfTrans => m_pSelfTrans != null ? m_pSelfTrans : m_pSelfTrans = new GameObject("ObjectPoolMgr").transform;
}
