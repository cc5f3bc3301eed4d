/*
 * Gates per-frame updates behind initialization: Update reaches OnUpdate only after OnInitialize
 * has set the flag, and Dispose clears the flag after OnDispose.
 */
namespace GameHotfix.Framework
{
	public abstract class UpdateBase : IDispose
	{
		/// <summary>
		/// Overrides must call this base method, or Update never forwards to OnUpdate.
		/// </summary>
		protected virtual void OnInitialize()
		{
			this._isInitialed = true;
		}

		public void Update(float deltaTime)
		{
			if (!this._isInitialed)
			{
				return;
			}
			this.OnUpdate(deltaTime);
		}

		public void Dispose()
		{
			this.OnDispose();
			this._isInitialed = false;
		}

		protected virtual void OnUpdate(float deltaTime)
		{
		}

		protected virtual void OnDispose()
		{
		}

		protected bool _isInitialed;
	}
}
