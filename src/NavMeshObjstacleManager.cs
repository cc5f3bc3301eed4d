/*
 * Finds scene obstacle objects by name in a public name-to-GameObject map that callers fill
 * directly. Unknown names return null from GetOneObt. In that case OnSetActive logs an error and
 * changes nothing instead of throwing.
 */
using System.Collections.Generic;
using UnityEngine;
using JalveDex;
public class NavMeshObjstacleManager
{
    private GamePlay m_gamePlay;
    public Dictionary<string, GameObject> m_szAllObjstacleGroupList = new Dictionary<string, GameObject>();

    public NavMeshObjstacleManager(GamePlay gamePlay)
    {
        m_gamePlay = gamePlay;
    }

    public void OnClear()
    {
        // This only drops the references; the GameObjects are neither destroyed nor deactivated.
        m_szAllObjstacleGroupList.Clear();
    }

    public GameObject GetOneObt(string sName)
    {
        if (!m_szAllObjstacleGroupList.ContainsKey(sName))
        {
            return null;
        }

        return m_szAllObjstacleGroupList[sName];
    }


    /// <summary>
    /// 通过障碍名称激活障碍
    /// </summary>
    /// <param name="sName"> 障碍名称 </param>
    /// <param name="isState"> 激活状态 </param>
    public void OnSetActive(string sName, bool isState)
    {
        var pTarget = GetOneObt(sName);
        if (pTarget == null)
        {
            Debug.LogError("===========NavMeshObjstacleManager===OnSetActive=====障碍未找到 ="+sName+"=");
            return;
        }

        // Unity's SetActive also shows or hides the object's children along with it.
        pTarget.SetActive(isState);
    }
}
