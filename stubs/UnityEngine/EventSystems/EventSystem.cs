// Stand-in for UnityEngine.EventSystems.EventSystem: finds the UI graphics under a screen point,
// front-most first.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public partial class EventSystem : UIBehaviour
    {
        private static EventSystem _current;

        public static EventSystem current
        {
            get
            {
                // Makes an event system when none exists; in Unity, current is null then.
                if (_current == null) _current = new GameObject("EventSystem").AddComponent<EventSystem>();
                return _current;
            }
            set => _current = value;
        }

        private void Awake()
        {
            if (_current == null) _current = this;
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var hits = new List<Graphic>();
            foreach (var g in Graphic.All)
            {
                if (g == null || !g.raycastTarget || !g.IsActive()) continue;
                if (RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, eventData.position)) hits.Add(g);
            }
            // Later in the hierarchy draws on top.
            hits.Sort((a, b) => Graphic.DrawOrder(b).CompareTo(Graphic.DrawOrder(a)));
            for (int i = 0; i < hits.Count; i++)
                raycastResults.Add(new RaycastResult { gameObject = hits[i].gameObject, depth = hits.Count - i });
        }
    }
}
