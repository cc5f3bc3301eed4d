/*
 * A record of an area task's ids and display texts, compared field by field. Equals checks all
 * four fields, but the hash uses only areaTaskCfgId. Equal objects therefore hash alike, while
 * records that share a cfg id collide.
 */
using System;
using Google.Protobuf;
using Mirror;
using UnityEngine;

namespace JalveDex
{
	public class SyncAreaTargetData:  IEquatable<SyncAreaTargetData>
	{
		public int areaTaskId;
		public int areaTaskCfgId;
		public string areaTargetTitle;
		public string areaTargetValue;
		
		public bool Equals(SyncAreaTargetData other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			return areaTaskCfgId == other.areaTaskCfgId &&
			       areaTaskId == other.areaTaskId &&
			       areaTargetTitle == other.areaTargetTitle &&
				   areaTargetValue == other.areaTargetValue;
		}
		
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (ReferenceEquals(this, obj)) return true;
			// An exact type match is required, so a derived instance never equals a base instance.
			if (obj.GetType() != this.GetType()) return false;
			return Equals((SyncAreaTargetData)obj);
		}
		
		public override int GetHashCode()
		{
			return areaTaskCfgId.GetHashCode();
		}
}
}
