/*
 * Keeps one static list per element type T, created by the static constructor and shared by all
 * callers of that T. GetList returns the live list, and Copy replaces its contents.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class PublicList<T>
{

    static List<T> list;

    static PublicList()
    {
        list = new List<T>();
    }

    public static void Clear()
    {
        list.Clear();
    }

    public static void Remove(T item)
    {
        list.Remove(item);
    }

    public static void Add(T item)
    {
        list.Add(item);
    }

    public static List<T> GetList()
    {
        return list;
    }

    public static void Copy(ICollection<T> array)
    {
        list.Clear();
        foreach (T item in array) {
            list.Add(item);
        }
    }
}
