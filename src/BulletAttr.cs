/*
 * Holds a weapon's attribute values by index in an int-to-int dictionary and merges new values
 * into it. For indices where WeaponIndex.IsReplace is true, a new value overwrites the old; for
 * all others, values are summed. OnRefreshBulletAttr rebuilds the table from a base set and a
 * temporary set. AddAttr and SubAttr apply flat key/value arrays on top of it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BulletAttr
{
    //存弹药加成后的属性
    public Dictionary<int, int> m_dicAttr;

    public BulletAttr()
    {
        // Pre-seeds indices 800 to 889 with 0. OnRefreshBulletAttr clears them, after which only
        // the indices in its inputs remain.
        int start = 800;
        int count = 90;

        m_dicAttr = new Dictionary<int, int>(count);
        for(int i=0;i< count;i++)
        {
            m_dicAttr.Add(start + i, 0);
        }
    }


    public void OnRefreshBulletAttr(Dictionary<int,int> baseAttr, Dictionary<int, int> tempAttr)
    {
        m_dicAttr.Clear();

        foreach (KeyValuePair<int, int> kvr in baseAttr)
        {
            if (!m_dicAttr.ContainsKey(kvr.Key))
            {
                m_dicAttr[kvr.Key] = 0;
            }
            if (WeaponIndex.IsReplace(kvr.Key))
            {
                m_dicAttr[kvr.Key] = kvr.Value;
            }
            else
            {
                m_dicAttr[kvr.Key] += kvr.Value;
            }
        }

        // Temporary values are applied after base ones. For a replace index the temp value wins;
        // for the others the two add: base 10 and temp 5 give 5 or 15.
        foreach (KeyValuePair<int, int> kvr in tempAttr)
        {
            if (!m_dicAttr.ContainsKey(kvr.Key))
            {
                m_dicAttr[kvr.Key] = 0;
            }
            if (WeaponIndex.IsReplace(kvr.Key))
            {
                m_dicAttr[kvr.Key] = kvr.Value;
            }
            else
            {
                m_dicAttr[kvr.Key] += kvr.Value;
            }
        }

    }

    public int GetAttrValue(int nAttrIndex)
    {
        int nAttrValue;
        // A missing index yields 0, because TryGetValue leaves the out value at its default.
        m_dicAttr.TryGetValue(nAttrIndex, out nAttrValue);
        return nAttrValue;
    }

     

    public void AddAttr(int[] szAttrs, string sFrom)
    {
        if (szAttrs == null) { return; }
        // The array alternates key and value, e.g. {801, 10, 802, 3}.
        for (int i = 0; i < szAttrs.Length; i += 2)
        {
            int key = szAttrs[i];
            int val = szAttrs[i + 1];
            if (!m_dicAttr.ContainsKey(key))
            {
                m_dicAttr[key] = 0;
            }
            if (WeaponIndex.IsReplace(key))
            {
                m_dicAttr[key] = val;
            }
            else
                m_dicAttr[key] += val;

        }
    }

    public void SubAttr(int[] szAttrs, string sFrom)
    {
        if (szAttrs == null) { return; }
        for (int i = 0; i < szAttrs.Length;)
        {
            // Unlike AddAttr, an index not already present is skipped rather than created, and a
            // replace index is set to the given value instead of being subtracted.
            if (!m_dicAttr.ContainsKey(szAttrs[i]))
            {
            }
            else
            if (WeaponIndex.IsReplace(szAttrs[i]))
            {
                m_dicAttr[szAttrs[i]] = szAttrs[i + 1];
            }
            else
                m_dicAttr[szAttrs[i]] -= szAttrs[i + 1];
            i += 2;
        }
    }

    public void ShowAllAttr()
    {
        foreach (var v in m_dicAttr.Keys)
        {
            Debug.LogError(String.Format("WeaponAttr.....key={0}...value={1}", v, m_dicAttr[v]));
        }
    }
}
