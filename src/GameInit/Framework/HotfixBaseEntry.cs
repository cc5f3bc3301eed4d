namespace GameInit.Framework
{
    /// <summary>
    /// Base of the hotfix game's entry; HotfixLauncher makes it and forwards the Unity lifecycle to it.
    /// </summary>
    public abstract class HotfixBaseEntry
    {
        public virtual void Awake() { }

        public virtual void Start() { }

        public virtual void Update() { }

        public virtual void OnDestroy() { }

        public virtual void OnApplicationPause(bool pause) { }

        public virtual void OnApplicationFocus(bool focus) { }

        public virtual void OnApplicationQuit() { }
    }
}
