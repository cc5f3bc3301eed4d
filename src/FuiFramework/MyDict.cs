using System;
using System.Collections.Generic;

/// <summary>
/// A dictionary that walks its values in the order they were added.
/// </summary>
public class MyDict<K, V>
{
    Dictionary<K, V> dict = new Dictionary<K, V>();
    List<K> keys = new List<K>();

    public void Add(K key, V value)
    {
        if (!dict.ContainsKey(key)) keys.Add(key);
        dict[key] = value;
    }

    public bool ContainsKey(K key)
    {
        return dict.ContainsKey(key);
    }

    public V Get(K key)
    {
        dict.TryGetValue(key, out V value);
        return value;
    }

    public void Range(Action<V> callback)
    {
        foreach (var key in keys.ToArray())
        {
            callback(dict[key]);
        }
    }
}
