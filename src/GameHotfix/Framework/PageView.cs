/*
 * Lays pages out in a row, one page width apart, and shifts them so the chosen page sits at the
 * origin. OnPageChanged fires only when the index actually changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameHotfix.Framework
{
    /// <summary>
    /// Pages side by side, one shown at a time; turning to a page tells OnPageChanged.
    /// </summary>
    public class PageView : MonoBehaviour
    {
        public event Action<int> OnPageChanged;

        private readonly List<RectTransform> _pages = new List<RectTransform>();
        private int _current = -1;

        public int CurrentPage => _current;

        public int PageCount => _pages.Count;

        public void AddPage(RectTransform page, bool isLast)
        {
            page.SetParent(transform, false);
            // A new page is placed after the existing ones, offset by its own width.
            page.localPosition = new Vector3(_pages.Count * page.rect.width, 0, 0);
            _pages.Add(page);
            if (isLast && _current >= _pages.Count) PageTo(_pages.Count - 1);
        }

        public void PageTo(int index)
        {
            if (_pages.Count == 0) return;
            index = Mathf.Clamp(index, 0, _pages.Count - 1);
            for (int i = 0; i < _pages.Count; i++)
                _pages[i].localPosition = new Vector3((i - index) * _pages[i].rect.width, 0, 0);
            if (index == _current) return;
            _current = index;
            OnPageChanged?.Invoke(index);
        }

        /// <summary>
        /// Going past the last page clamps to it, so no event fires.
        /// </summary>
        public void NextPage() => PageTo(_current + 1);

        public void PrevPage() => PageTo(_current - 1);
    }
}
