// Stand-in for uGUI's UnityEngine.UI.Graphic: a drawn UI element with a colour that pointer raycasts can hit.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract partial class Graphic : UIBehaviour
    {
        internal static readonly List<Graphic> All = new List<Graphic>();

        public Color color = Color.white;
        public bool raycastTarget = true;

        protected Graphic()
        {
            All.RemoveAll(g => g == null);
            All.Add(this);
        }

        public RectTransform rectTransform => transform as RectTransform;

        /// <summary>A key that grows with drawing order: depth-first position in the hierarchy.</summary>
        internal static string DrawOrder(Graphic g)
        {
            var key = "";
            for (var t = g.transform; t != null; t = t.parent)
                key = SiblingIndex(t).ToString("D4") + "/" + key;
            return key;
        }

        private static int SiblingIndex(Transform t)
        {
            if (t.parent == null) return 0;
            for (int i = 0; i < t.parent.childCount; i++)
                if (t.parent.GetChild(i) == t) return i;
            return 0;
        }
    }
}
