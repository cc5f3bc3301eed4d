/*
 * Keeps a registry of windows by ID and shows at most one window per layer. Opening a window hides
 * the current window on that layer and pushes its ID onto the layer's hide stack. Closing a window
 * pops that stack and reopens the previous window. Init must run first: it creates the
 * dictionaries, finds the UIRoot hierarchy, layer roots and camera, and sets the CanvasScaler
 * match mode from the screen's aspect.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using GameHotfix;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Framework
{
	public class WindowManager : Singleton<WindowManager>
	{
		public void Init()
		{
			this._allWindows = new Dictionary<uint, UIWindowBase>();
			this._showWindows = new Dictionary<WindowLayer, UIWindowBase>();
			this._dictHideStack = new Dictionary<WindowLayer, Stack<uint>>();
			GameObject gameObject = GameObject.Find("UIRoot");
			this.UICamera = gameObject.transform.Find("UICamera").GetComponent<Camera>();
			this._canvasScaler = gameObject.transform.Find("UICanvas").GetComponent<CanvasScaler>();
			this._bottomRoot = (gameObject.transform.Find("UICanvas/BottomRoot") as RectTransform);
			this._middleRoot = (gameObject.transform.Find("UICanvas/MiddleRoot") as RectTransform);
			this._topRoot = (gameObject.transform.Find("UICanvas/TopRoot") as RectTransform);
			this._guideRoot = (gameObject.transform.Find("UICanvas/GuideRoot") as RectTransform);
			AlertDialogView.AlertRoot = this._topRoot;
			UITipView.TipRoot = this._topRoot;
			this.InitCanvas();
		}

		private void InitCanvas()
		{
			// Picks the CanvasScaler match mode from the aspect ratio. For example, a 1080×2400
			// screen gives 2400*9 = 21600 > 1080*16 = 17280, so the canvas matches width (0). A
			// 1920×1080 screen matches height (1).
			if (Screen.height * 9 > Screen.width * 16)
			{
				this._canvasScaler.matchWidthOrHeight = 0f;
				return;
			}
			this._canvasScaler.matchWidthOrHeight = 1f;
		}

		public bool FixedWithWidth()
		{
			return this._canvasScaler.matchWidthOrHeight < 0.5f;
		}

		/// <summary>
		/// The factor uses the matched dimension. With width matching and Screen.width 1536 it
		/// returns 768/1536 = 0.5. Otherwise it divides 1366 by Screen.height.
		/// </summary>
		public float GetAdapterFactor()
		{
			if (this.FixedWithWidth())
			{
				return 768f / (float)Screen.width;
			}
			return 1366f / (float)Screen.height;
		}

		/// <summary>
		/// Unregistered IDs log an error and return a completed task. Reopening the window already
		/// shown on its layer only calls Show with the new args and loads nothing.
		/// </summary>
		public global::Cysharp.Threading.Tasks.UniTask OpenWindow(uint windowId, params object[] args)
		{
			if (!this._allWindows.ContainsKey(windowId))
			{
				GameInit.Framework.Logger.LogError("打开Window失败，windowId:" + windowId.ToString() + "未注册");
				return global::Cysharp.Threading.Tasks.UniTask.CompletedTask;
			}
			UIWindowBase uiwindowBase = this._allWindows[windowId];
			UIWindowBase uiwindowBase2 = null;
			if (this._showWindows.TryGetValue(uiwindowBase.Layer, out uiwindowBase2))
			{
				if (uiwindowBase2 == uiwindowBase)
				{
					uiwindowBase.Show(args);
					return global::Cysharp.Threading.Tasks.UniTask.CompletedTask;
				}
				if (uiwindowBase2.Stack())
				{
					Stack<uint> stack;
					if (!this._dictHideStack.TryGetValue(uiwindowBase2.Layer, out stack))
					{
						stack = new Stack<uint>();
						this._dictHideStack[uiwindowBase2.Layer] = stack;
					}
					// The Contains check keeps an ID from being pushed twice if the same window is
					// hidden again before it is restored.
					if (!stack.Contains(uiwindowBase2.WindowId))
					{
						stack.Push(uiwindowBase2.WindowId);
					}
					uiwindowBase2.Hide();
				}
			}
			// The new window becomes the layer's shown window before its prefab finishes loading.
			this._showWindows[uiwindowBase.Layer] = uiwindowBase;
			return uiwindowBase.Open(args);
		}

		public void CloseWindow(uint windowId)
		{
			if (!this._allWindows.ContainsKey(windowId))
			{
				return;
			}
			this.CloseWindow(this._allWindows[windowId]);
		}

		/// <summary>
		/// The layer entry is cleared only when this window is the one shown, so closing a hidden
		/// window leaves the current window in place. Example: A is shown on Middle and B opens
		/// there, which pushes A. Closing B removes B, pops A and calls OpenWindow, which shows A
		/// again through its existing display object. The returned task is not awaited.
		/// </summary>
		public void CloseWindow(UIWindowBase uiWindow)
		{
			UIWindowBase shown;
			if (this._showWindows.TryGetValue(uiWindow.Layer, out shown) && shown == uiWindow)
			{
				this._showWindows.Remove(uiWindow.Layer);
			}
			uiWindow.Close();
			// A window whose Stack returns false never restores the window beneath it when it
			// closes.
			if (!uiWindow.Stack())
			{
				return;
			}
			Stack<uint> stack;
			if (this._dictHideStack.TryGetValue(uiWindow.Layer, out stack) && stack.Count > 0)
			{
				this.OpenWindow(stack.Pop(), new object[0]);
			}
		}

		/// <summary>
		/// The first registration for an ID wins. Later duplicates are logged and ignored.
		/// </summary>
		public void RegisterWindow(uint moduleId, UIWindowBase uiWindow)
		{
			if (this._allWindows.ContainsKey(moduleId))
			{
				GameInit.Framework.Logger.LogMagenta("重复注册Module, window id:" + moduleId.ToString(), false);
				return;
			}
			this._allWindows[moduleId] = uiWindow;
		}

		public void AddWindowToStage(UIWindowBase window)
		{
			// A layer other than these four leaves the window unparented.
			if (window.Layer == WindowLayer.Bottom)
			{
				window.SetParent(this._bottomRoot);
				return;
			}
			if (window.Layer == WindowLayer.Middle)
			{
				window.SetParent(this._middleRoot);
				return;
			}
			if (window.Layer == WindowLayer.Top)
			{
				window.SetParent(this._topRoot);
				return;
			}
			if (window.Layer == WindowLayer.Guide)
			{
				window.SetParent(this._guideRoot);
			}
		}

		private UIWindowBase GetWindow(uint moduleId)
		{
			UIWindowBase result = null;
			this._allWindows.TryGetValue(moduleId, out result);
			return result;
		}

		/// <summary>
		/// This returns null for an unknown ID. It throws InvalidCastException if the registered
		/// window is not a T.
		/// </summary>
		public T GetWindow<T>(uint moduleId) where T : UIWindowBase
		{
			return (T)((object)this.GetWindow(moduleId));
		}

		public void AddGameObjectToStage(GameObject gameObject, WindowLayer layer, Vector3 localPos = default(Vector3))
		{
			if (gameObject == null)
			{
				return;
			}
			// Unknown layers fall back to the bottom root.
			RectTransform rectTransform = this._bottomRoot;
			if (layer == WindowLayer.Bottom)
			{
				rectTransform = this._bottomRoot;
			}
			else if (layer == WindowLayer.Middle)
			{
				rectTransform = this._middleRoot;
			}
			else if (layer == WindowLayer.Top)
			{
				rectTransform = this._topRoot;
			}
			else if (layer == WindowLayer.Guide)
			{
				rectTransform = this._guideRoot;
			}
			// Passing false keeps the object's local transform values rather than its world
			// position, and localPos then places it inside the root.
			gameObject.transform.SetParent(rectTransform, false);
			gameObject.transform.localPosition = localPos;
		}

		public Camera UICamera { get; private set; }

		private Dictionary<uint, UIWindowBase> _allWindows;

		/// <summary>
		/// Holds at most one visible window per layer.
		/// </summary>
		private Dictionary<WindowLayer, UIWindowBase> _showWindows;

		/// <summary>
		/// For each layer, holds the IDs of windows hidden by later opens. The most recently hidden
		/// ID is on top.
		/// </summary>
		private Dictionary<WindowLayer, Stack<uint>> _dictHideStack;

		private RectTransform _bottomRoot;

		private RectTransform _middleRoot;

		private RectTransform _topRoot;

		private RectTransform _guideRoot;

		private CanvasScaler _canvasScaler;
	}
}
