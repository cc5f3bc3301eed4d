using System;

namespace GHGameKit
{
    /// <summary>
    /// Base of every config table row (JalveDex.DRCPN*): a row is keyed by Id, and ParseDataRow of
    /// any one instance loads the whole table's JSON into the row class's static dictionary.
    /// </summary>
    [Serializable]
    public abstract class BasicCfg
    {
        public abstract int Id { get; }

        public virtual bool ParseDataRow(string json)
        {
            return false;
        }
    }
}
