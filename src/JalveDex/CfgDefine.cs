using System;
using UnityEngine;
using Newtonsoft.Json;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace JalveDex
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = true)]
	public class NodeAttribute : Attribute
	{
		public readonly string Noder;

		public NodeAttribute(string noder)
		{
			this.Noder = noder;
		}
	}

	public class NodeConfig : MonoBehaviour
	{
	}

	public class WeaponNode : NodeConfig
	{
		[Header("[41]武器枪口")]
		[Node("Point_WeaponMuzzle")]
		public Transform WeaponMuzzle;
		[Header("枪口")]
		[Node("projectilePos")]
		public Transform ProjectilePos;
		[Header("枪口_伙伴武器")]
		[Node("b_gunpoint")]
		public Transform PartnerGunPoint;
		[Header("表现枪口")]
		[Node("projectilePos")]
		public Transform EffGunPoint;
		[Header("过载特效")]
		[Node("Point_OverLoad")]
		public Transform Point_OverLoad;
		[Header("双手握持的左手点[当前功能有问题 不要挂]")]
		[Node("LHand")]
		public Transform LHand;

        public Transform GetAttachPoint(int nType)
		{
			Transform tform = null;

			switch (nType)
			{
				case (int)AttachPoint.WeaponMuzzle:
					tform = WeaponMuzzle;
					break;
				default:
					break;
			}
			return tform;
		}
	}
}
