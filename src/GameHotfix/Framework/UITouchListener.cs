/*
 * Turns EventSystem pointer callbacks on one object into settable delegates. A press reports down
 * and then begin, a drag reports move, and the release reports either end or cancel. The _inside
 * flag decides which release callback runs. Press and enter set it, exit clears it, and
 * TouchInside exposes it.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace GameHotfix.Framework
{
    /// <summary>
    /// Pointer events of one UI object as callbacks. A press that ends outside the object after a drag
    /// is a cancel; one that ends inside is an end.
    /// </summary>
    public class UITouchListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IDragHandler,
        IPointerEnterHandler, IPointerExitHandler
    {
        public Action<Vector3> OnTouchBegin;
        public Action<Vector3> OnTouchMove;
        public Action<Vector3> OnTouchCancel;
        public Action<Vector3> OnTouchEnd;
        public Action<PointerEventData> OnClick;
        public Action<PointerEventData> OnTouchDown;

        private bool _inside;

        public void RemoveAllListeners()
        {
            OnTouchBegin = OnTouchMove = OnTouchCancel = OnTouchEnd = null;
            OnClick = OnTouchDown = null;
        }

        public bool TouchInside()
        {
            return _inside;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // The flag is set here as well as on enter, so a press counts as inside even if no
            // enter event came first.
            _inside = true;
            OnTouchDown?.Invoke(eventData);
            OnTouchBegin?.Invoke(eventData.position);
        }

        public void OnDrag(PointerEventData eventData)
        {
            OnTouchMove?.Invoke(eventData.position);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // For example, press, drag off the object so exit clears the flag, then release there:
            // cancel fires instead of end.
            if (_inside) OnTouchEnd?.Invoke(eventData.position);
            else OnTouchCancel?.Invoke(eventData.position);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            OnClick?.Invoke(eventData);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            _inside = true;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            _inside = false;
        }
    }
}
