namespace GameInit.Framework
{
    /// <summary>
    /// The loading screen between stages: its progress bar and whether it shows.
    /// </summary>
    public class LoadingManager
    {
        public float Progress { get; private set; }

        public bool Visible { get; private set; } = true;

        public void UpdateProgress(float progress, bool hide, float duration)
        {
            Visible = !hide;
            Progress = progress;
        }

        /// <summary>Hides the loading screen; the flag and the duration are its fade, which has nothing to draw here.</summary>
        public void HideLoading(bool fade, float duration)
        {
            Visible = false;
            Progress = 1f;
        }
    }
}
