/*
 * Stores values under a pair of keys as a two-level map, with an outer dictionary keyed by Key1
 * whose entries are inner dictionaries keyed by Key2. Set creates an inner map the first time a
 * Key1 is used. Remove deletes an inner map once its last entry is gone. Get and both ContainsKey
 * overloads check the outer map before the inner one, so a missing Key1 never creates anything.
 */
using System.Collections.Generic;

namespace JalveDex
{
    /// <summary>
    /// 三个键的字典.
    /// </summary>
    /// <typeparam name="Key1">Key1.</typeparam>
    /// <typeparam name="Key2">Key2.</typeparam>
    /// <typeparam name="Value">Value.</typeparam>
    public class Dictionary3<Key1, Key2, Value>
    {
        /// <summary>
        /// Outer map from Key1 to that key's inner Key2-to-value map.
        /// </summary>
        private Dictionary<Key1, Dictionary<Key2, Value>> m_szDict = new Dictionary<Key1, Dictionary<Key2, Value>>();
        public void Set(Key1 key1, Key2 key2, Value value)
        {
            // An existing Key1 gets its inner pair overwritten or added; a new Key1 gets a fresh
            // inner map holding only this pair.
            if (m_szDict.ContainsKey(key1))
            {
                var pDict = m_szDict[key1];

                if (pDict.ContainsKey(key2))
                    pDict[key2] = value;
                else
                    pDict.Add(key2, value);
            }
            else
            {
                var pDict = new Dictionary<Key2, Value>();

                pDict.Add(key2, value);
                m_szDict.Add(key1, pDict);
            }
        }

        /// <summary>
        /// Returns defaultValue when either key is missing, e.g. Get(a, b, -1) gives -1 when a is
        /// stored but b is not under it.
        /// </summary>
        public Value Get(Key1 key1, Key2 key2, Value defaultValue = default(Value))
        {
            if (m_szDict.ContainsKey(key1))
            {
                var pDict = m_szDict[key1];
                if (pDict.ContainsKey(key2))
                    return pDict[key2];
            }
            return defaultValue;
        }

        /// <summary>
        /// Returns the stored inner dictionary itself, so edits the caller makes to it change this
        /// container; returns null for an unknown key.
        /// </summary>
        public Dictionary<Key2, Value> GetKeyTwoDict(Key1 key)
        {
            if (m_szDict.ContainsKey(key))
            {
                return m_szDict[key];
            }
            else
                return null;
        }

        /// <summary>
        /// 移除
        /// </summary>
        public void Remove(Key1 key1, Key2 key2)
        {
            if (m_szDict.ContainsKey(key1))
            {
                var pDict = m_szDict[key1];

                if (pDict.ContainsKey(key2))
                    pDict.Remove(key2);

                // Dropping the emptied inner map makes ContainsKey(key1) false once the last Key2
                // under it has been removed.
                if (pDict.Count == 0)
                    m_szDict.Remove(key1);
            }
        }

        /// <summary>
        /// 获取字典中所有value
        /// </summary>
        /// <returns></returns>
        public List<Value> GetAllValue()
        {
            // Values come out in outer-then-inner enumeration order, and equal values stored under
            // different key pairs are all kept.
            List<Value> result = new List<Value>();
            foreach (var kLetter in m_szDict.Keys)
            {
                Dictionary<Key2, Value> latterDict = m_szDict[kLetter];
                foreach (var kValue in latterDict.Keys)
                {
                    result.Add(latterDict[kValue]);
                }
            }
            return result;
        }


        public bool ContainsKey(Key1 key1)
        {
            return m_szDict.ContainsKey(key1);
        }

        public bool ContainsKey(Key1 key1, Key2 key2)
        {
            if (m_szDict.ContainsKey(key1))
            {
                return m_szDict[key1].ContainsKey(key2);
            }
            return false;
        }
    }
}
