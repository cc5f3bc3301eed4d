/*
 * Wraps a UI GameObject in a view whose life runs through SetDisplayObject, then any number of
 * Show and Hide calls, then Dispose. Setting the object caches its RectTransform and calls the two
 * parse hooks once. Show activates the object, registers events on the first Show after a Hide,
 * and calls Refresh with its arguments every time. The _registered flag pairs each RegisterEvent
 * with one UnRegisterEvent, whether that comes from Hide or Dispose. AddToParent loads a prefab
 * asynchronously, parents it and wires a new view to it.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Framework
{
    /// <summary>
    /// A view over a UI object: finds its parts once it is set, registers its events while shown, and
    /// is refreshed with the arguments of each Show.
    /// </summary>
    public abstract class UIBaseView : EventDispatcher, IDispose
    {
        public GameObject DisplayObject { get; private set; }

        public RectTransform RectTransform { get; private set; }

        /// <summary>
        /// True between a RegisterEvent and its matching UnRegisterEvent, so repeated Show or Hide
        /// calls never register or unregister twice.
        /// </summary>
        private bool _registered;

        public void SetDisplayObject(GameObject displayObject)
        {
            DisplayObject = displayObject;
            RectTransform = displayObject != null ? displayObject.transform as RectTransform : null;
            // A null object clears both properties and skips parsing, so the parse hooks only run
            // with a live object.
            if (displayObject == null) return;
            ParseComponent();
            ParseComponentExt();
        }

        protected virtual void ParseComponent()
        {
        }

        protected virtual void ParseComponentExt()
        {
        }

        protected virtual void RegisterEvent()
        {
        }

        protected virtual void UnRegisterEvent()
        {
        }

        protected virtual void Refresh(params object[] args)
        {
        }

        public void Show(params object[] args)
        {
            if (DisplayObject == null) return;
            DisplayObject.SetActive(true);
            // Events register on the first Show and stay registered across later Shows, while
            // Refresh still runs every time.
            if (!_registered)
            {
                _registered = true;
                RegisterEvent();
            }
            Refresh(args);
        }

        public virtual void Hide()
        {
            if (DisplayObject != null) DisplayObject.SetActive(false);
            if (_registered)
            {
                _registered = false;
                UnRegisterEvent();
            }
        }

        public virtual void Dispose()
        {
            if (_registered)
            {
                _registered = false;
                UnRegisterEvent();
            }
            RemoveAllListeners();
        }

        public GameObject Find(string path)
        {
            if (DisplayObject == null) return null;
            var t = DisplayObject.transform.Find(path);
            if (t == null) GameInit.Framework.Logger.LogError($"{GetType().Name}: no {path} in {DisplayObject.name}");
            return t != null ? t.gameObject : null;
        }

        public T Find<T>(string path) where T : Component
        {
            var go = Find(path);
            return go != null ? go.GetComponent<T>() : null;
        }

        protected void ListenButton(Button button, Action callback)
        {
            if (button == null) return;
            // Clearing first means that calling this twice on one button leaves a single handler,
            // not two.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => callback?.Invoke());
        }

        public void SetParent(Transform parent)
        {
            DisplayObject.transform.SetParent(parent, false);
        }

        /// <summary>
        /// Makes the prefab at <paramref name="prefabPath"/> under <paramref name="parent"/> and a view of
        /// type T over it.
        /// </summary>
        public static async UniTask<T> AddToParent<T>(string prefabPath, RectTransform parent) where T : UIBaseView, new()
        {
            var go = await ResourceManager.ConstructObjAsync(prefabPath);
            var view = new T();
            // When loading fails, the view comes back with no display object, so its Show does
            // nothing and its Find returns null.
            if (go == null) return view;
            go.transform.SetParent(parent, false);
            view.SetDisplayObject(go);
            return view;
        }
    }
}
