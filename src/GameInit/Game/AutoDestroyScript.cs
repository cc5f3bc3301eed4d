/*
 * Counts a life time down by scaled frame time and calls OnDestroyAction once it runs out; the
 * object itself is not destroyed here.
 */
using System;
using UnityEngine;

namespace GameInit.Game
{
    /// <summary>
    /// Calls OnDestroyAction once its life time has run out.
    /// </summary>
    public class AutoDestroyScript : MonoBehaviour
    {
        public Action OnDestroyAction;

        private float _lifeTime;
        private bool _running;

        public void SetLifeTime(float lifeTime)
        {
            _lifeTime = lifeTime;
            _running = true;
        }

        private void Update()
        {
            if (!_running) return;
            _lifeTime -= Time.deltaTime;
            // A life time of 0 or less fires on the next Update.
            if (_lifeTime > 0) return;
            _running = false;
            OnDestroyAction?.Invoke();
        }
    }
}
