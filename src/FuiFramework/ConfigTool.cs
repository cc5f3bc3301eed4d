using System;
using System.Collections.Generic;
using dllstream;

/// <summary>
/// Index of a config table file: the file starts with the row count and one (key, offset) pair
/// per row, offsets counted from the end of that header; rows are decoded only when asked for.
/// </summary>
public class ConfigTool
{
    public static bool isDebug = false;

    public class CTIndex<K>
    {
        public Dictionary<K, int> adds = new Dictionary<K, int>();
        public VarData mar;

        public List<K> GetKeys()
        {
            return new List<K>(adds.Keys);
        }

        /// <summary>
        /// Moves the stream to the key's row and lets create decode it.
        /// </summary>
        public bool ReadItem(K key, Action<K> create)
        {
            if (!adds.TryGetValue(key, out int pos))
            {
                return false;
            }
            mar.SetPos(pos);
            create(key);
            return true;
        }

        public void ReadAll(Action<K> create)
        {
            foreach (var key in adds.Keys)
            {
                ReadItem(key, create);
            }
        }

        public void Range<T>(Dictionary<K, T> data, Action<K> create, Action<T> callback)
        {
            foreach (var key in adds.Keys)
            {
                if (data.ContainsKey(key) || ReadItem(key, create))
                {
                    callback(data[key]);
                }
            }
        }
    }

    public static CTIndex<int> ReadintIndex(string name, VarData mar)
    {
        var index = new CTIndex<int>();
        index.mar = mar;
        int count = mar.ReadInt32(VarData.TAG.INT);
        var offs = new List<KeyValuePair<int, int>>();
        for (int i = 0; i < count; i++)
        {
            int key = mar.ReadInt32(VarData.TAG.INT);
            offs.Add(new KeyValuePair<int, int>(key, mar.ReadInt32(VarData.TAG.INT)));
        }
        int start = mar.GetPos();
        foreach (var kv in offs)
        {
            index.adds[kv.Key] = start + kv.Value;
        }
        if (isDebug)
        {
            Loger.Info("Config " + name + " rows:" + count);
        }
        return index;
    }
}
