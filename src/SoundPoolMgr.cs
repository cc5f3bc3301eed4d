/*
 * Pools GameObjects for sound playback through the static Inst, which is set in Awake. JoinPool
 * deactivates and stores an object. OutPool takes the oldest stored object, reactivates it and
 * moves it to the given position. When the pool is empty, it creates a new GameObject at that
 * position instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundPoolMgr : MonoBehaviour
{
    public static SoundPoolMgr Inst;
    List<GameObject> m_Pool = new List<GameObject>();
    public Transform selfTrans;
    void Awake()
    {
        selfTrans = transform;
        Inst = this;
    }

    public void JoinPool(GameObject obj)
    {
        obj.SetActive(false);
        m_Pool.Add(obj);
    }

    public GameObject OutPool(Vector3 vector3)
    {
        if (m_Pool.Count > 0)
        {
            GameObject mGameObject = m_Pool[0];
            mGameObject.SetActive(true);
            mGameObject.transform.position = vector3;
            m_Pool.Remove(mGameObject);
            return mGameObject;
        }
        else
        {
            GameObject mGameObject = new GameObject("wwise_sound");
            mGameObject.transform.position = vector3;
            return mGameObject;
        }
    }
}
