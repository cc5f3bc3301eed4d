/*
 * Describes one monster spawn: identity, level, force, position and rotation, wave and group
 * placement, and optional patrol, affix and skill data. Equals compares the scalar fields and the
 * position. The list fields and m_nSubAffixId are not compared, so two entries that differ only
 * there count as equal. The fly height is compared within 0.0001. The hash uses the same fields as
 * Equals, minus the fly height.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Mirror;
using UnityEngine;

namespace JalveDex
{
	public class SyncMonsterData:  IEquatable<SyncMonsterData>
	{
		public int ID;
		public int monsterId;
		public int nLevel;
		public ForceType forceType;
		public Vector3 m_pos;
		public int m_rotation;
		/// <summary>出生点Boss,宿命Boss,天谕所需Boss</summary>
		public int m_nTypeID;
		public int m_nLoadeDelay;
		public int m_nWaveIndex;
		public int m_nGroupID;
		public int nSmallTeamID;
		public List<int> szPatrol = null;
		public List<int> wordEntry = null;
		public int m_nSubAffixId = 0;
		public List<int> evtExtraSkills = null;
		/// <summary>飞行怪创建时的飞行高度</summary>
		public float m_fCreateFlyHeight = 0;
		
		public bool Equals(SyncMonsterData other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			return ID == other.ID &&
			       monsterId == other.monsterId &&
			       nLevel == other.nLevel &&
			       forceType == other.forceType &&
			       m_pos.Equals(other.m_pos) &&
			       m_rotation == other.m_rotation &&
			       m_nTypeID == other.m_nTypeID &&
			       m_nLoadeDelay == other.m_nLoadeDelay &&
			       m_nWaveIndex == other.m_nWaveIndex &&
			       m_nGroupID == other.m_nGroupID &&
			       nSmallTeamID == other.nSmallTeamID && 
				   Math.Abs(m_fCreateFlyHeight - other.m_fCreateFlyHeight) <0.0001f;
		}
		
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (ReferenceEquals(this, obj)) return true;
			if (obj.GetType() != this.GetType()) return false;
			return Equals((SyncMonsterData)obj);
		}
		
		public override int GetHashCode()
		{
			HashCode hash = new HashCode();
			hash.Add(ID);
			hash.Add(monsterId);
			hash.Add(nLevel);
			hash.Add((int)forceType);
			hash.Add(m_pos);
			hash.Add(m_rotation);
			hash.Add(m_nTypeID);
			hash.Add(m_nLoadeDelay);
			hash.Add(m_nWaveIndex);
			hash.Add(m_nGroupID);
			hash.Add(nSmallTeamID);
			// Only what Equals compares; the fly height is compared with a tolerance, so it is
			// left out.
			return hash.ToHashCode();
		}
}
}
