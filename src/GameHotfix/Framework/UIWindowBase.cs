/*
 * Base class for windows that WindowManager opens and closes. The constructor asks the subclass
 * for the window's ID, layer and UI name. Open loads and instantiates the prefab on first use,
 * parents it under the layer root through WindowManager, and then shows it. The _isActive flag is
 * shared by Open, Close and Dispose, so a close that happens while the load is pending gets the
 * loaded object returned to ResourceManager instead of shown.
 */
using System;
using Cysharp.Threading.Tasks;
using GameHotfix;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Framework
{
	public abstract class UIWindowBase : UIBaseView
	{
		protected abstract void InitWindowParam();

		public uint WindowId { get; protected set; }

		public WindowLayer Layer { get; protected set; }

		/// <summary>
		/// InitWindowParam runs here, before the subclass constructor body runs, so it must set
		/// WindowId, Layer and _uiName without relying on anything that constructor assigns.
		/// </summary>
		protected UIWindowBase()
		{
			this.InitWindowParam();
		}

		protected void OnClose()
		{
			Singleton<WindowManager>.Instance.CloseWindow(this);
		}

		public async global::Cysharp.Threading.Tasks.UniTask Open(params object[] args)
		{
			// This is set before the await so that a Close during loading clears it, and the check
			// after loading sends the prefab back instead of displaying it.
			this._isActive = true;
			if (this.DisplayObject != null)
			{
				this.Show(args);
			}
			else
			{
				global::Cysharp.Threading.Tasks.UniTask<GameObject> uniTask = ResourceManager.ConstructObjAsync(ResPathUtils.GetUIPrefab(this._uiName));
				GameObject uiPrefab = await uniTask;
				if (this._isActive)
				{
					this.OnPrefabLoaded(uiPrefab);
					this.Show(args);
				}
				else
				{
					ResourceManager.CollectObj(uiPrefab, false);
				}
			}
		}

		public virtual void Close()
		{
			// Repeated closes do nothing, because Hide runs only once per open.
			if (!this._isActive)
			{
				return;
			}
			this._isActive = false;
			this.Hide();
		}

		public override void Dispose()
		{
			this._isActive = false;
			if (this.DisplayObject != null)
			{
				ResourceManager.CollectObj(this.DisplayObject, false);
			}
			base.Dispose();
		}

		private void OnPrefabLoaded(GameObject uiPrefab)
		{
			base.SetDisplayObject(uiPrefab);
			Singleton<WindowManager>.Instance.AddWindowToStage(this);
		}

		/// <summary>
		/// Returning true means that when another window replaces this one on the same layer, its
		/// ID goes onto that layer's hide stack and it reopens when the replacement closes.
		/// Overriding this to return false opts out.
		/// </summary>
		public virtual bool Stack()
		{
			return true;
		}

		protected string _uiName;

		private bool _isActive;
	}
}
