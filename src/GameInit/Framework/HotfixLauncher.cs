using System;
using DG.Tweening;
using UnityEngine;

namespace GameInit.Framework
{
    /// <summary>
    /// The scene's start behaviour: loads the hotfix game's entry by type name, forwards the lifecycle to
    /// it and ticks the timers and tweens each frame.
    /// </summary>
    public class HotfixLauncher : MonoBehaviour
    {
        public string EntryType = "GameHotfix.Game.HotfixEntry, GameHotfix";

        public HotfixBaseEntry Entry { get; private set; }

        private void Awake()
        {
            var type = Type.GetType(EntryType, true);
            Entry = (HotfixBaseEntry)Activator.CreateInstance(type);
            // The engine stand-in announces quitting through this event.
            Application.quitting += OnApplicationQuit;
            Entry.Awake();
        }

        private void Start()
        {
            Entry.Start();
        }

        private void Update()
        {
            TimerHeap.Tick(Time.unscaledDeltaTime);
            FrameTimerHeap.Tick(Time.deltaTime);
            DOTween.Tick(Time.deltaTime);
            Entry.Update();
        }

        private void OnDestroy()
        {
            Entry?.OnDestroy();
        }

        private void OnApplicationPause(bool pause)
        {
            Entry?.OnApplicationPause(pause);
        }

        private void OnApplicationFocus(bool focus)
        {
            Entry?.OnApplicationFocus(focus);
        }

        private bool _quit;

        private void OnApplicationQuit()
        {
            if (_quit) return;
            _quit = true;
            Entry?.OnApplicationQuit();
        }
    }
}
