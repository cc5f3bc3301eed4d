// Stand-in for FairyGUI's ScrollPane (the FairyGUI UI library is not here): the scroll position of a component whose
// children reach past its size; pages are one view wide.
namespace FairyGUI
{
    public partial class ScrollPane
    {
        readonly GComponent owner;
        float _posX, _posY;
        public EventListener onScroll { get; private set; }
        public EventListener onScrollEnd { get; private set; }

        public ScrollPane(GComponent owner)
        {
            this.owner = owner;
            onScroll = new EventListener(this, "onScroll");
            onScrollEnd = new EventListener(this, "onScrollEnd");
        }

        public float viewWidth => owner.width;
        public float viewHeight => owner.height;

        public float contentWidth
        {
            get
            {
                float w = 0;
                for (int i = 0; i < owner.numChildren; i++)
                {
                    var c = owner.GetChildAt(i);
                    if (c.x + c.width > w) w = c.x + c.width;
                }
                return w;
            }
        }

        public float contentHeight
        {
            get
            {
                float h = 0;
                for (int i = 0; i < owner.numChildren; i++)
                {
                    var c = owner.GetChildAt(i);
                    if (c.y + c.height > h) h = c.y + c.height;
                }
                return h;
            }
        }

        float OverlapX => System.Math.Max(0, contentWidth - viewWidth);
        float OverlapY => System.Math.Max(0, contentHeight - viewHeight);

        public float posX
        {
            get { return _posX; }
            set { SetPos(value, _posY); }
        }

        public float posY
        {
            get { return _posY; }
            set { SetPos(_posX, value); }
        }

        public float percX => OverlapX == 0 ? 0 : _posX / OverlapX;
        public float percY => OverlapY == 0 ? 0 : _posY / OverlapY;

        public int currentPageX => viewWidth <= 0 ? 0 : (int)System.Math.Round(_posX / viewWidth);

        /// <summary>
        /// ani is ignored in this stub and the page is set at once, unlike FairyGUI, which tweens
        /// there when ani is true.
        /// </summary>
        public void SetCurrentPageX(int value, bool ani)
        {
            posX = value * viewWidth;
        }

        /// <summary>
        /// ani is ignored here too, so the view jumps to the top at once.
        /// </summary>
        public void ScrollTop(bool ani = false)
        {
            posY = 0;
        }

        void SetPos(float x, float y)
        {
            x = System.Math.Clamp(x, 0, OverlapX);
            y = System.Math.Clamp(y, 0, OverlapY);
            if (x == _posX && y == _posY) return;
            _posX = x;
            _posY = y;
            onScroll.Call();
            onScrollEnd.Call();
        }
    }
}
