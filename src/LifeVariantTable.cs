/*
 * String-keyed table of arbitrary values backed by a Hashtable, with upsert, removal, lookup and
 * typed lookup.
 */
using System.Collections.Generic;
using UnityEngine;
using JalveDex;

public sealed class LifeVariantTable
{
    private System.Collections.Hashtable hash_;

    public LifeVariantTable()
    {
        this.hash_ = new System.Collections.Hashtable();
    }

    /// <summary>
    /// Add and AddOrUpdate both overwrite an existing key instead of throwing; AddOrUpdate boxes
    /// value types.
    /// </summary>
    public void Add(string key, object value)
    {
        if (this.hash_.ContainsKey(key))
        {
            this.hash_[key] = value;
        }
        else
        {
            this.hash_.Add(key, value);
        }
    }

    public void Remove(string key)
    {
        if (this.hash_.ContainsKey(key))
        {
            this.hash_.Remove(key);
        }
    }

    /// <summary>
    /// A missing key and a stored null both return null.
    /// </summary>
    public object Get(string key)
    {
        if (this.hash_.ContainsKey(key))
        {
            return this.hash_[key];
        }
        else
        {
            return null;
        }
    }

    public void Clear()
    {
        this.hash_.Clear();
    }

    public void AddOrUpdate<T>(string key, T value)
    {
        if (hash_.ContainsKey(key))
        {
            hash_[key] = value;
        }
        else
        {
            hash_.Add(key, value);
        }
    }

    public bool TryGetValue<T>(string key, out T value)
    {
        // Fails for a null or empty key, a missing key, a stored null, or a value of another type:
        // a stored int 5 read as long returns false with value 0.
        if (!string.IsNullOrEmpty(key) && hash_.ContainsKey(key) && hash_[key] is T obj)
        {
            value = obj;
            return true;
        }

        value = default;

        return false;
    }
}
