// Stand-in for FairyGUI's GRoot (the FairyGUI UI library is not here): the top of the UI tree, the size of the design screen.
namespace FairyGUI
{
    public partial class GRoot : GComponent
    {
        static GRoot _inst;

        public static GRoot inst
        {
            get
            {
                if (_inst == null || _inst.isDisposed)
                {
                    _inst = new GRoot();
                    _inst.name = "GRoot";
                    _inst.SetStage(true);
                }
                return _inst;
            }
        }

        public void SetContentScaleFactor(int designResolutionX, int designResolutionY)
        {
            SetSize(designResolutionX, designResolutionY);
        }

        public void ShowWindow(Window win)
        {
            AddChild(win);
            win.NotifyShown(true);
        }

        public void HideWindow(Window win)
        {
            RemoveChild(win);
            win.NotifyShown(false);
        }
    }
}
