/*
 * Event arguments that carry an event id and a string-keyed bag of arbitrary values.
 */
using System;
using System.Collections.Generic;

namespace GHGame
{
    /// <summary>
    /// 事件参数
    /// </summary>
    public class SystemEventArgs : EventArgs
    {
        private Dictionary<string, object> dic;

        public SystemEventArgs()
        {
            dic = new Dictionary<string, object>();
        }

        public object this[string key]
        {
            get
            {
                // A missing key reads as null, the same as a key stored with a null value.
                if (dic.TryGetValue(key, out object value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Setting a key adds it or overwrites its value; a null key makes the dictionary
                // throw.
                if (dic.ContainsKey(key))
                {
                    dic[key] = value;
                }
                else
                {
                    dic.Add(key, value);
                }

            }
        }


        /// <summary>
        /// 事件ID
        /// </summary>
        public string EventId
        {
            get;
            set;
        }

        public void Dispose()
        {
            // The dictionary is dropped, so any indexer use after Dispose throws
            // NullReferenceException.
            dic.Clear();
            dic = null;
        }
    }
}
