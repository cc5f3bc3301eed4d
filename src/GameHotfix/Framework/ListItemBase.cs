using UnityEngine;

namespace GameHotfix.Framework
{
    /// <summary>
    /// A row of a ListView; Clone makes a row of the same kind over a copy of the template object.
    /// </summary>
    public abstract class ListItemBase : UIBaseView
    {
        public int Index { get; internal set; }

        public abstract ListItemBase Clone(GameObject instance);
    }
}
