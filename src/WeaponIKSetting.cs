/*
 * An editor context-menu action saves each grip node under ROOT_WP. For each one it records the
 * local position and rotation of the node and of every descendant. Afterwards it deletes every
 * saved grip except b_grip.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponIKSetting : MonoBehaviour {
	[System.Serializable]
	public class WeaponIKCfg
	{
		public List<Vector3> posList = new List<Vector3>();
		public List<Vector3> rotList = new List<Vector3>();
		public void InitData(Transform Weapon)
		{
			posList.Clear();
			rotList.Clear();
			// The weapon's own transform comes first, so index 0 holds the grip itself.
			Transform[] szNode = Weapon.GetComponentsInChildren<Transform>();				//得到详细子节点数组
			for (int d = 0; d < szNode.Length; d++){
				posList.Add(szNode[d].transform.localPosition);  
				rotList.Add(szNode[d].transform.localEulerAngles);				
			}
		}
	}
	/// <summary>
	/// 武器抓取点设置
	/// </summary>
	public WeaponIKCfg[] WeaponIKCfgList;

	/// <summary>
	/// Should stay at most 3, because the loop indexes four-slot arrays from 1 up to ShapeNum.
	/// </summary>
	public int ShapeNum = 3;
	/// <summary>
	/// Index 0 is unused. Entries 1 to 3 pair with WeaponIKCfgList slots of the same index.
	/// </summary>
	public string[] szGripList = new string[4]{"","b_grip002","b_grip","b_grip001"};

	[ContextMenu("保存设置")]
	public void SaveWeaponIK()
	{
		if(WeaponIKCfgList == null || WeaponIKCfgList.Length < 4)
			WeaponIKCfgList = new WeaponIKCfg[4];
		WeaponIKCfg pCfg;
		for(int d = 1; d < ShapeNum + 1; d++){
			pCfg = WeaponIKCfgList[d];
			if(pCfg == null){
				pCfg = new WeaponIKCfg();
				WeaponIKCfgList[d] = pCfg;
			}

			Transform pWeapon = transform.Find("ROOT_WP/"+szGripList[d]);
			if(pWeapon == null){
				Debug.LogError("在ROOT_WP下没有找到--"+szGripList[d]+"组件!");
				// Stops at the first missing grip, after earlier grips were saved and possibly
				// destroyed.
				return;
			}
			pCfg.InitData(pWeapon);
			
			if(szGripList[d] == "b_grip"){
			}else{
				// Destroyed grips are gone on a second run, which then logs the error and returns.
				DestroyImmediate(pWeapon.gameObject);
			}
		}
	}
}
