// Stand-in for uGUI's UnityEngine.UI.ScrollRect: a viewport over a content rect that scrolls.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class ScrollRect : UIBehaviour
    {
        public class ScrollRectEvent
        {
            private UnityAction<Vector2> _listeners;

            public void AddListener(UnityAction<Vector2> call) => _listeners += call;

            public void RemoveListener(UnityAction<Vector2> call) => _listeners -= call;

            public void RemoveAllListeners() => _listeners = null;

            public void Invoke(Vector2 v) => _listeners?.Invoke(v);
        }

        public RectTransform content;
        public RectTransform viewport;
        public bool horizontal = true;
        public bool vertical = true;
        public ScrollRectEvent onValueChanged { get; } = new ScrollRectEvent();

        private Vector2 _normalizedPosition = new Vector2(0, 1);

        public Vector2 normalizedPosition
        {
            get => _normalizedPosition;
            // Only stores the value and fires onValueChanged at once; Unity moves the content rect
            // instead and reports the change from LateUpdate.
            set
            {
                _normalizedPosition = value;
                onValueChanged.Invoke(value);
            }
        }

        public float verticalNormalizedPosition
        {
            get => _normalizedPosition.y;
            set => normalizedPosition = new Vector2(_normalizedPosition.x, value);
        }

        public float horizontalNormalizedPosition
        {
            get => _normalizedPosition.x;
            set => normalizedPosition = new Vector2(value, _normalizedPosition.y);
        }

        public void StopMovement()
        {
        }
    }
}
