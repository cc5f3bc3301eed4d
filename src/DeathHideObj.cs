/*
 * OnDeath deactivates the configured objects, skipping a null array and any null entries.
 */
using UnityEngine;

//增加隐藏子节点
public class DeathHideObj : MonoBehaviour
{
    //当死亡时 将设置隐藏
    public GameObject []szHideObj;

	public void OnDeath()
	{
		if(szHideObj == null)
		{
			return;
		}
		for(var d = 0; d < szHideObj.Length; d++)
		{
			if(szHideObj[d] == null){
				continue;
			}
			szHideObj[d].SetActive(false);
		}
	}
}
