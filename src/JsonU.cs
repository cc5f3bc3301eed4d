using System;
using System.Collections.Generic;
using GHGameKit;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Reads a config table: a JSON array of row objects whose names are the row class's fields,
/// keyed by each row's Id; or a save file, whose rows stand in its m_szItems.
/// </summary>
public static class JsonU
{
    /// <summary>
    /// A table that does not parse logs an error and gives an empty table; a repeated key logs an
    /// error and keeps the first row.
    /// </summary>
    public static Dictionary<K, V> LoadU<K, V>(string json, params JsonConverter[] converters) where V : BasicCfg
    {
        try
        {
            return Load<K, V>(json, converters, true);
        }
        catch (Exception e)
        {
            Debug.LogError($"[JsonU] {typeof(V).Name}: {e.Message}");
            return new Dictionary<K, V>();
        }
    }

    /// <summary>
    /// As LoadU, quietly: text that does not parse gives an empty table.
    /// </summary>
    public static Dictionary<K, V> LoadUNoErr<K, V>(string json) where V : BasicCfg
    {
        try
        {
            return Load<K, V>(json, Array.Empty<JsonConverter>(), false);
        }
        catch (Exception)
        {
            return new Dictionary<K, V>();
        }
    }

    /// <summary>
    /// The building tables: the same format.
    /// </summary>
    public static Dictionary<K, V> LoadMulU<K, V>(string json) where V : BasicCfg
    {
        return LoadU<K, V>(json);
    }

    private static Dictionary<K, V> Load<K, V>(string json, JsonConverter[] converters, bool logErr) where V : BasicCfg
    {
        var dict = new Dictionary<K, V>();
        if (string.IsNullOrWhiteSpace(json))
        {
            return dict;
        }
        List<V> rows;
        if (json.TrimStart().StartsWith("{"))
        {
            // A save file (SaveDataManager.SaveToJson): {m_sClass, m_sKey, m_szItems: [rows]}.
            JToken items = JObject.Parse(json)["m_szItems"];
            rows = items?.ToObject<List<V>>(JsonSerializer.Create(new JsonSerializerSettings { Converters = converters }));
        }
        else
        {
            rows = JsonConvert.DeserializeObject<List<V>>(json, converters);
        }
        if (rows == null)
        {
            return dict;
        }
        foreach (V row in rows)
        {
            K key = (K)Convert.ChangeType(row.Id, typeof(K));
            if (!dict.TryAdd(key, row) && logErr)
            {
                Debug.LogError($"[JsonU] {typeof(V).Name}: repeated key {key}");
            }
        }
        return dict;
    }
}
