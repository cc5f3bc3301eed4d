/*
 * Shows count rows in a ScrollRect by cloning the template's object for rows beyond those already
 * made and hiding the surplus. It also maps a row index onto the vertical scroll position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Framework
{
    /// <summary>
    /// A scrolling list of rows made from a template row; rows are kept and reused across reloads.
    /// </summary>
    public class ListView : UIBaseView
    {
        private readonly List<ListItemBase> _items = new List<ListItemBase>();
        private ListItemBase _template;
        private int _count;
        private int _current;
        private ScrollRect _scrollRect;

        private ScrollRect ScrollRect => _scrollRect != null ? _scrollRect : _scrollRect = DisplayObject.GetComponent<ScrollRect>();

        public void Reload(int count, ListItemBase template, Action<ListItemBase> onItem, bool resetPos = false)
        {
            // A different template destroys every row made from the old one; the same template
            // keeps them for reuse.
            if (_template != template)
            {
                foreach (var item in _items) UnityEngine.Object.Destroy(item.DisplayObject);
                _items.Clear();
                _template = template;
            }
            // The template stays hidden. Rows are instantiated under the scroll content, or beside
            // the template when there is none.
            template.DisplayObject.SetActive(false);
            var content = ScrollRect != null && ScrollRect.content != null ? ScrollRect.content : template.DisplayObject.transform.parent;
            for (int i = _items.Count; i < count; i++)
            {
                var go = UnityEngine.Object.Instantiate(template.DisplayObject, content);
                go.name = template.DisplayObject.name + i;
                _items.Add(template.Clone(go));
            }
            for (int i = 0; i < _items.Count; i++)
            {
                var item = _items[i];
                item.Index = i;
                // Rows past count stay in the list for later reloads; they are hidden rather than
                // destroyed.
                if (i < count) onItem?.Invoke(item);
                else item.Hide();
                if (i < count) item.DisplayObject.SetActive(true);
            }
            _count = count;
            if (resetPos) ScrollToItem(0);
        }

        public void ScrollToItem(int index)
        {
            // Clamped to 0..count-1; with count 0 it becomes 0.
            _current = Math.Max(0, Math.Min(index, _count - 1));
            if (ScrollRect != null)
                ScrollRect.verticalNormalizedPosition = _count <= 1 ? 1f : 1f - (float)_current / (_count - 1);
        }

        public void ScrollToNextItem()
        {
            ScrollToItem(_current + 1);
        }

        public void AddScrollHandler(Action<Vector2> handler)
        {
            if (ScrollRect != null) ScrollRect.onValueChanged.AddListener(v => handler(v));
        }
    }
}
