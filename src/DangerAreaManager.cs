/*
 * Tracks timed danger areas grouped by the force of the object that placed them, and searches for
 * a nearby reachable spot outside them. OnAddDangerAreaInfo files each area, and
 * OnFindEnterDangerArea tests a point against the areas of every force for which Force.GetForce
 * against the query force is false, pruning expired ones on the way. OnFindSafePos samples rings
 * around a centre and passes each point to OnSetSafePosSorce. That method filters by distance,
 * ground raycast, navmesh path and danger test, keeping only the closest survivor in the manager's
 * own m_szPosList, which is cleared on each search.
 */
using UnityEngine;

using JalveDex;



using System.Collections.Generic;



using UnityEngine.AI;

public class DangerAreaManager

{

	/// <summary>
	/// Shared hit result reused by every downward raycast in OnSetSafePosSorce.
	/// </summary>
	private RaycastHit hitBack;



	private JalveDex.GamePlay m_gamePlay;



	/// <summary>
	/// Entries leave only when found expired during a lookup, or all at once through OnClear.
	/// </summary>
	public Dictionary<ForceType, List<DangerAreaInfo>> m_szAllDangerAreaInfoList = new Dictionary<ForceType, List<DangerAreaInfo>>();



	private List<DangerAreaInfo> m_szDangerAreaInfoList = new List<DangerAreaInfo>();



	private List<Vector3> m_szPosList = new List<Vector3>();



	public DangerAreaManager(JalveDex.GamePlay gamePlay)

	{

		m_gamePlay = gamePlay;

	}



	public void OnAddDangerAreaInfo(TargetableObj targetable, WarnAreaShape shape, Vector3 vCenterPos, float fWidth, float fHeight, GameObject pDangerArea, int fDuration, string sForm = "", int nFormID = 0)

	{

		if (!m_szAllDangerAreaInfoList.ContainsKey(targetable.GetForceType()))

		{

			m_szAllDangerAreaInfoList.Add(targetable.GetForceType(), new List<DangerAreaInfo>());

		}

		// fDuration is in milliseconds; DangerAreaInfo converts it to seconds.
		m_szAllDangerAreaInfoList[targetable.GetForceType()].Add(new DangerAreaInfo((int)shape, targetable, vCenterPos, fWidth, fHeight, pDangerArea, fDuration));

	}



	public void OnClear()

	{

		m_szAllDangerAreaInfoList.Clear();

	}



	public bool OnFindEnterDangerArea(Vector3 vPos, ForceType nForceType, out List<DangerAreaInfo> m_szList)

	{

		List<DangerAreaInfo> value = null;

		m_szList = null;

		DangerAreaInfo item;

		bool bInArea = false;

		// With no areas at all this returns false and leaves m_szList null, so callers must not
		// assume a list.
		if (m_szAllDangerAreaInfoList.Count < 1)

		{

			return false;

		}

		if (m_szList == null)

		{

			m_szList = new List<DangerAreaInfo>();

		}

		else

		{

			m_szList.Clear();

		}

		foreach (KeyValuePair<ForceType, List<DangerAreaInfo>> m_szAllDangerAreaInfo in m_szAllDangerAreaInfoList)

		{

			ForceType key = m_szAllDangerAreaInfo.Key;

			// Only areas owned by forces for which Force.GetForce(key, nForceType) is false are
			// tested.
			if (!Force.GetForce(key, nForceType))

			{

				value = m_szAllDangerAreaInfoList[key];

				// Walking backwards keeps removal of expired entries from skipping the next
				// element.
				for (int i = value.Count - 1; i >= 0; i--)

				{

					item = value[i];

					if (item.IsInvalid())

					{

						value.Remove(item);

					}

					else

					{

						if (!item.IsEnter(vPos))

						{

							continue;

						}

						// Every containing area is collected, not just the first.
						bInArea = true;

						m_szList.Add(item);

					}

				}

			}

		}

		return bInArea;

	}



	public List<Vector3> OnFindSafePos(TargetableObj pMe, Vector3 vCenterPos, float fMinRadius, float fMaxRadius)

	{

		float fSpacing = 2f;

		float fRadius = 0f;

		float fRadiusStep = 3f;

		int nSampleCount = 0;

		Vector3 vect = default(Vector3);

		float fMinDis = 1000000f;

		m_szPosList.Clear();

		// A destroyed agent yields null; otherwise the shared list comes back holding zero or one
		// point.
		if (Fun.IsDestroy(pMe))

		{

			return null;

		}

		fRadius = fMinRadius;

		// The step is forced to 1, so rings run fMinRadius, +1, +2 and so on up to fMaxRadius,
		// which is at least 3.
		fRadiusStep = 1f;

		if (fMaxRadius < 3f)

		{

			fMaxRadius = 3f;

		}

		int nSign = 1;

		while (fRadius <= fMaxRadius)

		{

			// A ring of radius 0 is only the centre, so it is tried once and the spacing is left
			// for the next ring.
			if (fRadius <= 0f)

			{

				vect = Fun.ChangeV3toFloat2Vector3(vCenterPos) + Vector3.up;

				OnSetSafePosSorce(pMe, vect, fMinRadius, fMaxRadius, ref m_szPosList, ref fMinDis, fRadius);

				fRadius += fRadiusStep;

				continue;

			}

			// fSpacing carries over between rings, so once shrunk to a small radius it stays that
			// small until rings pass 30.
			if (fRadius > 30f)

			{

				fSpacing = 5f;

			}

			else if (fSpacing > fRadius)

			{

				fSpacing = fRadius;

			}

			// Angular step whose chord subtends fSpacing on a ring of radius fRadius; fSpacing is
			// capped at fRadius so the Asin argument stays at most 1 (spacing 2, radius 10 gives
			// about 0.201 rad).
			float fAngleStep = Mathf.Asin(fSpacing / fRadius);

			// Example: a step of 0.201 rad gives 2π/0.201 ≈ 31.26, truncated to 31, plus 1, so 32
			// samples.
			nSampleCount = (int)((Mathf.PI * 2f) / fAngleStep) + 1;

			for (int i = 0; i < nSampleCount; i++)

			{

				vect = Vector3.zero;

				vect = new Vector3(fRadius * Mathf.Sin(fAngleStep * (float)i), 0f, nSign * fRadius * Mathf.Cos(fAngleStep * (float)i));

				vect = Fun.ChangeV3toFloat2Vector3(vect);

				// Raised one unit so the downward raycast starts above the ground.
				vect = Fun.ChangeV3toFloat2Vector3(vCenterPos + vect) + Vector3.up;

				OnSetSafePosSorce(pMe, vect, fMinRadius, fMaxRadius, ref m_szPosList, ref fMinDis, fRadius);

			}

			fRadius += fRadiusStep;

		}

		return m_szPosList;

	}



	public void OnSetSafePosSorce(TargetableObj pMe, Vector3 positionToGet, float fAttackMinDis, float fAttackMaxDis, ref List<Vector3> szList, ref float fMinDis, float nRadius)

	{

		float fMinPointDis;

		Vector3 position = pMe.transform.position;

		// Candidates must be at least 3 units from the agent when the attack band is wider than
		// 10, otherwise at least 1.
		fMinPointDis = ((!(fAttackMaxDis - fAttackMinDis > 10f)) ? 1f : 3f);

		float fDisSqr = Vector3.SqrMagnitude(positionToGet - position);

		// fMinDis is a squared distance. Points farther than the best so far plus 2 squared units
		// are dropped before the costlier checks; the initial 1000000 admits points up to 1000
		// units away.
		if (fDisSqr < Fun.GetDisSqr(fMinPointDis) || fDisSqr > fMinDis + 2f)

		{

			return;

		}

		// Casts down up to 30 units; a point with no ground hit is rejected.
		if (!pMe.gameObject.scene.GetPhysicsScene().Raycast(positionToGet, Vector3.down, out hitBack, 30f, 16385, QueryTriggerInteraction.UseGlobal))

		{

			return;

		}

		positionToGet = hitBack.point;

		positionToGet = Fun.ChangeV3toFloat2Vector3(positionToGet);

		positionToGet += Vector3.up * 0.2f;

		// Requires a complete navmesh path from the agent's current position.
		if (GamePlay.GetOwner(pMe.gameObject).m_aiManager.CheckNavMeshPathStatus(position, positionToGet, -1) != NavMeshPathStatus.PathComplete)

		{

			return;

		}

		if (OnFindEnterDangerArea(positionToGet, pMe.GetForceType(), out m_szDangerAreaInfoList))

		{

			return;

		}

		fDisSqr = Vector3.SqrMagnitude(positionToGet - position);

		// Distance is recomputed after snapping; only a strictly closer point replaces slot 0, so
		// the list keeps the single best.
		if (fDisSqr < fMinDis)

		{

			if (szList.Count < 1)

			{

				szList.Add(positionToGet);

			}

			else

			{

				szList[0] = positionToGet;

			}

			fMinDis = fDisSqr;

		}

	}

}

/// <summary>
/// Shape 0 is a circle using m_fWidth as radius; shape 1 is a box aligned to m_pDangerArea's
/// transform; other shapes never contain a point.
/// </summary>
public class DangerAreaInfo

{

	public int m_nIndex = 0;



	public int m_nType = 0;



	public float m_fHeight = 0f;



	public float m_fWidth = 0f;



	public float m_StartTime = 0f;



	public float m_fDuration;



	private GameObject m_pDangerArea;



	private ForceType m_ForceType;



	public Vector3 m_vCenterPos;



	private List<Vector3> m_szRectPeakList;



	public DangerAreaInfo(int nType, TargetableObj targetable, Vector3 vCenterPos, float fWidth, float fHeight, GameObject pDangerArea, float fDuration)

	{

		m_nType = nType;

		m_fWidth = fWidth;

		m_fHeight = fHeight;

		m_ForceType = targetable.GetForceType();

		m_StartTime = Time.time;

		// Example: 1500 ms becomes 1.5 seconds.
		m_fDuration = fDuration * 0.001f;

		m_pDangerArea = pDangerArea;

		m_vCenterPos = vCenterPos;

	}



	public bool IsInvalid()

	{

		if (Time.time - m_StartTime > m_fDuration)

		{

			return true;

		}

		return false;

	}



	public bool IsEnter(Vector3 pos)

	{

		// Points more than 2 units above or below the centre are outside, whatever the shape.
		if (Mathf.Abs(pos.y - m_vCenterPos.y) > 2f)

		{

			return false;

		}

		if (m_nType == 0)

		{

			float fDisSqr = Vector3.SqrMagnitude(pos - m_vCenterPos);

			if (!(fDisSqr < Fun.GetDisSqr(m_fWidth + 0.2f)))

			{

				return false;

			}

			return true;

		}

		if (m_nType == 1)

		{

			return OnCheckInBox(pos);

		}

		return false;

	}



	private bool OnCheckInBox(Vector3 pTagPos)

	{

		// A missing or destroyed area object makes the box test fail.
		if (m_pDangerArea == null)

		{

			return false;

		}

		Vector3 right = m_pDangerArea.transform.right;

		Vector3 forward = m_pDangerArea.transform.forward;

		Vector3 vCenterPos = m_vCenterPos;

		Vector3 vOffset = pTagPos - vCenterPos;

		// Width spans the right axis and height the forward axis, each tested against half its
		// size; width 4 and height 6 accept offsets up to 2 and 3.
		float fRightDis = Vector3.Dot(vOffset, right);

		if (Mathf.Abs(fRightDis) <= m_fWidth * 0.5f)

		{

			float fForwardDis = Vector3.Dot(vOffset, forward);

			if (Mathf.Abs(fForwardDis) <= m_fHeight * 0.5f)

			{

				return true;

			}

		}

		return false;

	}

}

public class SafePos

{

	public int m_nIndex;



	private ForceType m_ForceType;



	public float m_nValue;



	public Vector3 m_vPos;



	public Vector3 m_BasePos;



	public SafePos(int nIndex, Vector3 vPos)

	{

		m_nIndex = nIndex;

		m_vPos = vPos;

	}



	/// <summary>
	/// Stores the score in m_nValue.
	/// </summary>
	public void OnSetSocre(float fScore)

	{

		m_nValue = fScore;

	}

}
