using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The shared helpers the dungeon run uses: logging, vectors to and from config and save lists,
/// area tests and list text.
/// </summary>
public static partial class Fun
{
    public static void YJLog(string sMsg)
    {
        Debug.Log(sMsg);
    }

    public static DateTime GetServerDate()
    {
        return DateTime.Now;
    }

    /// <summary>[x, y, z] from a config row (missing values are 0).</summary>
    public static Vector3 GetV3(IList<float> szPos)
    {
        if (szPos == null) return Vector3.zero;
        return new Vector3(szPos.Count > 0 ? szPos[0] : 0, szPos.Count > 1 ? szPos[1] : 0, szPos.Count > 2 ? szPos[2] : 0);
    }

    /// <summary>A position saved as ints times 100, e.g. 1234 gives 12.34.</summary>
    public static Vector3 GetV3(int x, int y, int z)
    {
        return new Vector3(x, y, z) * 0.01f;
    }

    /// <summary>Whether p lies in the box of half size halfBorder around center.</summary>
    public static bool PointInArea(Vector3 p, Vector3 center, Vector3 halfBorder)
    {
        Vector3 d = p - center;
        return Mathf.Abs(d.x) <= halfBorder.x && Mathf.Abs(d.y) <= halfBorder.y && Mathf.Abs(d.z) <= halfBorder.z;
    }

    /// <summary>A vector saved as ints: each axis times nScale, e.g. 12.345 by 100 gives 1234.</summary>
    public static ArrayList V3ToArrList(Vector3 v, int nScale)
    {
        return new ArrayList { (int)(v.x * nScale), (int)(v.y * nScale), (int)(v.z * nScale) };
    }

    public static List<int> V3ToList(Vector3 v, int nScale)
    {
        return new List<int> { (int)(v.x * nScale), (int)(v.y * nScale), (int)(v.z * nScale) };
    }

    public static Vector3 ListToV3(IList<int> sz, float fScale)
    {
        if (sz == null || sz.Count < 3) return Vector3.zero;
        return new Vector3(sz[0] * fScale, sz[1] * fScale, sz[2] * fScale);
    }

    /// <summary>Seconds as "mm:ss".</summary>
    public static string NormTimeStr(float fSec)
    {
        int nSec = Mathf.Max(0, (int)fSec);
        return $"{nSec / 60:D2}:{nSec % 60:D2}";
    }

    public static T[] ListToArrayArray<T>(List<T> szList)
    {
        return szList == null ? new T[0] : szList.ToArray();
    }

    /// <summary>A list as text, nested lists in brackets: "1,2,[3,4]".</summary>
    public static string ListToString(this IEnumerable szList)
    {
        if (szList == null) return "";
        var sb = new StringBuilder();
        foreach (var item in szList)
        {
            if (sb.Length > 0) sb.Append(',');
            if (item is IEnumerable inner && !(item is string)) sb.Append('[').Append(ListToString(inner)).Append(']');
            else sb.Append(item);
        }
        return sb.ToString();
    }
}
