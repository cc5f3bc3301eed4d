using System;

namespace GHGameKit
{
    /// <summary>
    /// A row of a level-keyed table: its key is the configured id.
    /// </summary>
    [Serializable]
    public abstract class LvlCfg : BasicCfg
    {
        public int m_nId = 0;

        public override int Id => m_nId;
    }
}
