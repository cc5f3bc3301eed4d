/*
 * Keeps three lists of attached bombs keyed by TargetableObjectData: every bomb an owner holds,
 * bombs made by an owner's weapon, and bombs stuck on a target. The On methods add or remove one
 * bomb at a time, while the ShutDown methods take a whole list out and pass it to CleanBombList,
 * which restarts each bomb's timer with staggered delays or kills it at once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JalveDex
{
	public class AttackBombManager
	{
		public void OnAddOwnAllBomb(TargetableObj owner, AttachBomb bomb)
		{
			// A missing key leaves Resulted null, so the list is created and registered on first
			// use; the same bomb can be added more than once.
			m_dicOwnAll.TryGetValue(owner.m_TargetableObjectData, out var Resulted);
			if (Resulted == null)
			{
				Resulted = new List<AttachBomb>();
				m_dicOwnAll.Add(owner.m_TargetableObjectData, Resulted);
			}
			Resulted.Add(bomb);
		}
		
		public void OnRemoveOwnAllBomb(TargetableObj owner, AttachBomb bomb)
		{
			// Unknown owners are ignored, and an emptied list stays in the dictionary; List.Remove
			// drops only the first matching entry.
			m_dicOwnAll.TryGetValue(owner.m_TargetableObjectData, out var Resulted);
			if (Resulted == null)
			{
				return;
			}

			Resulted.Remove(bomb);
		}
		
		public void OnWeaponCreateAttachBomb(TargetableObjectData ownerData, AttachBomb bomb)
		{
			m_dicAttachForWeapon.TryGetValue(ownerData, out var Resulted);
			if (Resulted == null)
			{
                Resulted = new List<AttachBomb>();
				m_dicAttachForWeapon.Add(ownerData, Resulted);
			}
            Resulted.Add(bomb);
		}
		
		public void OnAttackBombToTarget(TargetableObjectData targetData, AttachBomb bomb)
		{
			m_dicAttachForTarget.TryGetValue(targetData, out var Resulted);
			if (Resulted == null)
			{
                Resulted = new List<AttachBomb>();
                m_dicAttachForTarget.Add(targetData, Resulted);
            }
			Resulted.Add(bomb);
		}

        public void OnRemoveAttachBombFromWeapon(TargetableObjectData ownerData, AttachBomb bomb)
        {
            m_dicAttachForWeapon.TryGetValue(ownerData, out var Resulted);
            if (Resulted == null)
            {
				return;
            }
			Resulted.Remove(bomb);
        }

        public void OnRemoveAttachBombFromTarget(TargetableObjectData targetData, AttachBomb bomb)
        {
            m_dicAttachForTarget.TryGetValue(targetData, out var Resulted);
            if (Resulted == null)
            {
                return;
            }
            Resulted.Remove(bomb);
        }

        public void ShutDownAllBombFormWeapon(TargetableObjectData ownerData)
		{
            m_dicAttachForWeapon.TryGetValue(ownerData, out var Resulted);
            if (Resulted == null)
            {
                return;
            }
			// The entry is removed before draining, so a lookup for this owner during the drain
			// finds nothing and a later OnWeaponCreateAttachBomb starts a new list.
			m_dicAttachForWeapon.Remove(ownerData);
			CleanBombList(Resulted, false, false);
		}
		
		public void ShutDownAllBombFormTarget(TargetableObjectData targetData, bool tobeclean = false)
		{
			m_dicAttachForTarget.TryGetValue(targetData, out var Resulted);
			if (Resulted == null)
			{
				return;
			}
			m_dicAttachForTarget.Remove(targetData);

			// Target bombs go off at once through OnDeath, each with tobeclean copied into
			// m_bToClean first.
			CleanBombList(Resulted, tobeclean, true);
		}

		void CleanBombList(List<AttachBomb> szList, bool tobeclean = false, bool explodeNow = false)
		{
			if (szList.Count == 0) return;
			int Count = szList.Count;
            AttachBomb _buff;
			int _delayTime = 0;
            // Bombs are taken from the end of the list, and the delay grows by one per slot, null
            // slots included; for [A, B, C], C restarts with delay 0, B with 1 and A with 2.
            while (szList.Count > 0)
			{
				Count = szList.Count;
				_buff = szList[Count - 1];
                szList.RemoveAt(Count - 1);
                if (_buff != null)
				{                   
					_buff.m_bToClean = tobeclean;
					if (explodeNow)
					{
						_buff.OnDeath();
					}
					else
					{
						_buff.RestartBombTime(_delayTime);
					}
				}

                _delayTime++;
            }
		}

		/// <summary>
		/// Counts every entry in the owner's weapon list, whatever its m_IsDeath state, after
		/// logging each one's death flag and lock id at error level.
		/// </summary>
		public int GetTachCount(TargetableObjectData ownerData)
		{
			if(m_dicAttachForWeapon.ContainsKey(ownerData))
			{
				List<AttachBomb> l = m_dicAttachForWeapon[ownerData];
				foreach (var v in l)
				{
					Debug.LogError(string.Format("........{0}.....{1}", v.m_IsDeath, v.m_pData.m_nLockId));
				}
				return l.Count;
			}
			else
				return 0;
		}

		public void ClearAllBombs()
		{
			// Only the bookkeeping is dropped; no bomb is restarted or killed.
			m_dicAttachForWeapon.Clear();
			m_dicAttachForTarget.Clear();
			m_dicOwnAll.Clear();
		}
		
		
		Dictionary<TargetableObjectData, List<AttachBomb>> m_dicAttachForWeapon = new Dictionary<TargetableObjectData, List<AttachBomb>>();
		Dictionary<TargetableObjectData, List<AttachBomb>> m_dicAttachForTarget = new Dictionary<TargetableObjectData, List<AttachBomb>>();
		Dictionary<TargetableObjectData, List<AttachBomb>> m_dicOwnAll = new Dictionary<TargetableObjectData, List<AttachBomb>>();
	}
}
