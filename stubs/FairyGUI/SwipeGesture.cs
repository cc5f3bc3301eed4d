// Stand-in for FairyGUI's SwipeGesture (the FairyGUI UI library is not here): reports drags over a component; delta is the last move.
using UnityEngine;

namespace FairyGUI
{
    public partial class SwipeGesture
    {
        public GObject host { get; private set; }
        public Vector2 delta;
        public EventListener onMove { get; private set; }

        public SwipeGesture(GObject host)
        {
            this.host = host;
            onMove = new EventListener(this, "onSwipeMove");
        }
    }
}
