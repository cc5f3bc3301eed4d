// Stand-in for FairyGUI's Window (the FairyGUI UI library is not here): a component shown on the root with one content pane.
namespace FairyGUI
{
    public partial class Window : GComponent
    {
        GComponent _contentPane;

        public GComponent contentPane
        {
            get { return _contentPane; }
            set
            {
                if (_contentPane != null) RemoveChild(_contentPane);
                _contentPane = value;
                if (value != null)
                {
                    SetSize(value.width, value.height);
                    AddChild(value);
                }
            }
        }

        public bool isShowing => parent != null;

        public void Show()
        {
            GRoot.inst.ShowWindow(this);
        }

        public void Hide()
        {
            if (isShowing) GRoot.inst.HideWindow(this);
        }

        protected virtual void OnShown()
        {
        }

        protected virtual void OnHide()
        {
        }

        internal void NotifyShown(bool shown)
        {
            if (shown) OnShown();
            else OnHide();
        }
    }
}
