using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JalveDex;
using UnityEngine;

/// <summary>
/// The battle's shared helpers: unit checks, vectors from config lists, small array sums and picks.
/// </summary>
public static partial class Fun
{
    /// <summary>Gone (destroyed, or never set).</summary>
    public static bool IsDestroy(UnityEngine.Object obj) => obj == null;

    public static bool IsDeath(TargetableObj obj) => obj.IsDeath();

    public static bool IsDeath(TargetableObjectData data) => data.IsDeath();

    public static TargetableObj GetTargetableObj(GameObject go)
    {
        return go != null ? go.GetComponentInParent<TargetableObj>() : null;
    }

    public static Vector3 GetV3(float x, float y, float z) => new Vector3(x, y, z);

    public static Vector3 GetV3(Vector3 v) => v;

    /// <summary>A distance squared (compared with sqrMagnitude).</summary>
    public static float GetDisSqr(float fDis) => fDis * fDis;

    /// <summary>The angle (0..180) between two directions on the ground plane.</summary>
    public static float Angle2(this Vector3 from, Vector3 to)
    {
        from.y = 0;
        to.y = 0;
        return Vector3.Angle(from, to);
    }

    /// <summary>The ground (layer mask) a sphere cast down from above pos meets.</summary>
    public static bool GetSpherecastHit(PhysicsScene scene, Vector3 pos, int layerMask, out RaycastHit hit, float fHeight = 15f)
    {
        return scene.SphereCast(pos + Vector3.up * fHeight, 0.1f, Vector3.down, out hit, fHeight * 2, layerMask);
    }

    public static Vector3 ArrListToV3(ArrayList list, float fScale)
    {
        if (list == null || list.Count < 3) return Vector3.zero;
        return new Vector3(Convert.ToSingle(list[0]) * fScale, Convert.ToSingle(list[1]) * fScale, Convert.ToSingle(list[2]) * fScale);
    }

    /// <summary>Rounded to two decimals (positions sent to clients).</summary>
    public static Vector3 ChangeV3toFloat2Vector3(Vector3 v)
    {
        return new Vector3((float)Math.Round(v.x, 2), (float)Math.Round(v.y, 2), (float)Math.Round(v.z, 2));
    }

    public static Vector3 ChangeV3toFloat2TSVector(this Vector3 v) => ChangeV3toFloat2Vector3(v);

    /// <summary>"1,2,3" (or "1|2|3") to ints; null when empty.</summary>
    public static int[] StringToArray(string s)
    {
        if (string.IsNullOrEmpty(s)) return null;
        return s.Split(new[] { ',', '|', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
    }

    /// <summary>Unix time in seconds.</summary>
    public static long GetTimeStamp() => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

    /// <summary>Where a part of a target is (its attach point), else its position; null without a target.</summary>
    public static Vector3? GetTargetPartPos(TargetableObj target, int nPart)
    {
        if (target == null) return null;
        if (target is Character character) return character.GetAttachPoint(nPart).position;
        return target.transform.position;
    }

    /// <summary>(id, value) pairs as a list for AttrData.CoverAttrs.</summary>
    public static List<int> ConvertAttrList(int[] szAttr) => szAttr == null ? new List<int>() : new List<int>(szAttr);

    public static void ChangeObjectLayerByObject(GameObject go, int nLayer)
    {
        if (go == null) return;
        go.layer = nLayer;
        foreach (Transform child in go.transform)
        {
            ChangeObjectLayerByObject(child.gameObject, nLayer);
        }
    }

    /// <summary>Adds the array element by element (growing the list when shorter).</summary>
    public static void ArrayPlusToList(List<int> list, int[] add)
    {
        if (add == null) return;
        for (int i = 0; i < add.Length; i++)
        {
            if (i < list.Count) list[i] += add[i];
            else list.Add(add[i]);
        }
    }

    public static void ArraySubToList(List<int> list, int[] sub)
    {
        if (sub == null) return;
        for (int i = 0; i < sub.Length && i < list.Count; i++)
        {
            list[i] -= sub[i];
        }
    }

    /// <summary>Shuffles the array so its first n entries are a random pick.</summary>
    public static void ArrayRandom(int[] array, int n)
    {
        for (int i = 0; i < n && i < array.Length; i++)
        {
            int j = UnityEngine.Random.Range(i, array.Length);
            (array[i], array[j]) = (array[j], array[i]);
        }
    }

    /// <summary>The button behaviours by button kind (from the ButtonBehaviour table).</summary>
    public static Dictionary<int, DRCPNButtonBehaviour> m_szBtnData = new Dictionary<int, DRCPNButtonBehaviour>();

    public static void InitBtnData()
    {
        m_szBtnData.Clear();
        foreach (DRCPNButtonBehaviour row in DRCPNButtonBehaviour.m_szDict.Values)
        {
            m_szBtnData[row.m_nButtonType] = row;
        }
    }
}
