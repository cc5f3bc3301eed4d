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

        public void HideLoading(bool show, float duration)
        {
            Visible = show;
            if (!show) Progress = 1f;
            else Progress = 0f;
        }
    }
}
