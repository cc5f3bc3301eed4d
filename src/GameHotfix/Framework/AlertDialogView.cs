/*
 * Opened is the stack of dialogs currently shown or loading, with the last one on top; Waiting
 * holds Launch requests made while any dialog is open. Open adds the view to the stack before its
 * prefab loads, places it under AlertRoot, hides the dialog below when that dialog stacks, and
 * shows the new one. DoCloseAlert removes the view, hides and disposes it, shows the dialog below
 * again if the closed one was on top, and opens the next waiting dialog only once the stack is
 * empty. AlertRoot must be set before any dialog opens.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameHotfix.Framework
{
    /// <summary>
    /// A modal dialog under AlertRoot. Launch waits until no dialog shows; LaunchImmediate opens at
    /// once over the current one, which hides until it closes if it stacks. A closed dialog is disposed.
    /// </summary>
    public abstract class AlertDialogView : UIBaseView
    {
        public static RectTransform AlertRoot;

        private static readonly List<AlertDialogView> Opened = new List<AlertDialogView>();
        private static readonly Queue<KeyValuePair<AlertDialogView, object[]>> Waiting = new Queue<KeyValuePair<AlertDialogView, object[]>>();

        private readonly string _uiName;
        private bool _closed;

        public bool ShowFadeAni = true;

        protected AlertDialogView(string uiName)
        {
            _uiName = uiName;
        }

        public static int OpenCount => Opened.Count;

        public static void Launch<T>(T view, params object[] args) where T : AlertDialogView
        {
            if (Opened.Count > 0)
            {
                Waiting.Enqueue(new KeyValuePair<AlertDialogView, object[]>(view, args));
                return;
            }
            Open(view, args);
        }

        public static void LaunchImmediate<T>(T view, params object[] args) where T : AlertDialogView
        {
            Open(view, args);
        }

        private static async void Open(AlertDialogView view, object[] args)
        {
            var below = Opened.Count > 0 ? Opened[Opened.Count - 1] : null;
            // Added before the await, so a dialog that is still loading already counts as open and
            // a later Launch waits behind it.
            Opened.Add(view);
            var go = await ResourceManager.ConstructObjAsync(ResPathUtils.GetUIPrefab(view._uiName));
            // The load failed, or the dialog was closed while it loaded: it leaves the stack and
            // any loaded instance is returned.
            if (go == null || view._closed)
            {
                Opened.Remove(view);
                if (go != null) ResourceManager.CollectObj(go);
                return;
            }
            go.transform.SetParent(AlertRoot, false);
            go.transform.SetAsLastSibling();
            view.SetDisplayObject(go);
            // The Stack override of the dialog below, not of the new one, decides whether the
            // lower dialog hides.
            if (below != null && below.Stack() && below.DisplayObject != null) below.DisplayObject.SetActive(false);
            view.Show(args);
        }

        protected virtual bool Stack()
        {
            return true;
        }

        protected virtual void OnAlertClose(AlertDialogView view)
        {
        }

        protected void CloseAlert()
        {
            DoCloseAlert();
        }

        protected void DoCloseAlert()
        {
            // The flag makes repeated closes no-ops and tells a pending Open to discard its
            // object.
            if (_closed) return;
            _closed = true;
            // The index is taken before removal. For Opened [A,B], closing B gives index 1, which
            // equals the new count of 1, so A is shown again; closing A gives index 0 and changes
            // nothing.
            int index = Opened.IndexOf(this);
            Opened.Remove(this);
            Hide();
            OnAlertClose(this);
            Dispose();
            if (DisplayObject != null) ResourceManager.CollectObj(DisplayObject);
            if (index > 0 && index == Opened.Count)
            {
                var below = Opened[index - 1];
                if (below.DisplayObject != null) below.DisplayObject.SetActive(true);
            }
            // Queued dialogs open one per close, and only when no dialog remains.
            if (Opened.Count == 0 && Waiting.Count > 0)
            {
                var next = Waiting.Dequeue();
                Open(next.Key, next.Value);
            }
        }
    }
}
