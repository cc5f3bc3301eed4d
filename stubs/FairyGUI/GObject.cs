// Stand-in for FairyGUI's GObject (the FairyGUI UI library is not here): a node of the UI tree with its place, size and events.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public partial class GObject
    {
        public string name = "";
        public object data;
        public GComponent parent { get; internal set; }
        public DisplayObject displayObject { get; protected set; }
        public bool isDisposed { get; private set; }
        public bool onStage { get; private set; }
        public string resourceURL { get; internal set; }

        float _x, _y, _width, _height;
        bool _visible = true;
        public bool enabled = true;
        public bool touchable = true;
        public bool grayed;

        public EventListener onClick { get; private set; }
        public EventListener onTouchBegin { get; private set; }
        public EventListener onTouchEnd { get; private set; }
        public EventListener onAddedToStage { get; private set; }
        public EventListener onRemovedFromStage { get; private set; }

        /// <summary>Objects that keep their size in step with this one (AddRelation Size).</summary>
        readonly List<GObject> sizeFollowers = new List<GObject>();

        public GObject()
        {
            displayObject = new DisplayObject(GetType().Name);
            onClick = new EventListener(this, "onClick");
            onTouchBegin = new EventListener(this, "onTouchBegin");
            onTouchEnd = new EventListener(this, "onTouchEnd");
            onAddedToStage = new EventListener(this, "onAddedToStage");
            onRemovedFromStage = new EventListener(this, "onRemovedFromStage");
        }

        public float x { get { return _x; } set { SetXY(value, _y); } }
        public float y { get { return _y; } set { SetXY(_x, value); } }
        public float width { get { return _width; } set { SetSize(value, _height); } }
        public float height { get { return _height; } set { SetSize(_width, value); } }

        public bool visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public virtual string text { get; set; } = "";

        public void SetXY(float xv, float yv)
        {
            _x = xv;
            _y = yv;
        }

        public void SetSize(float wv, float hv)
        {
            float dw = wv - _width, dh = hv - _height;
            _width = wv;
            _height = hv;
            foreach (var f in sizeFollowers)
            {
                f.SetSize(f.width + dw, f.height + dh);
            }
        }

        /// <summary>
        /// The type is ignored in this stub, so every relation makes this object follow both width
        /// and height changes of target, unlike FairyGUI, which keeps only the kind asked for.
        /// </summary>
        public void AddRelation(GObject target, RelationType type)
        {
            if (!target.sizeFollowers.Contains(this))
            {
                target.sizeFollowers.Add(this);
            }
        }

        /// <summary>
        /// A point in this object's space given in targetSpace's space (the root when null).
        /// </summary>
        public Vector2 TransformPoint(Vector2 pt, GObject targetSpace)
        {
            // Only x and y offsets up the parent chain are summed, with no pivot, scale or
            // rotation as FairyGUI applies. For example, a point (1,1) in a child at (10,5) of a
            // parent at (100,0) gives (111,6) in root space.
            for (GObject o = this; o != null; o = o.parent)
            {
                pt.x += o.x;
                pt.y += o.y;
            }
            for (GObject o = targetSpace; o != null; o = o.parent)
            {
                pt.x -= o.x;
                pt.y -= o.y;
            }
            return pt;
        }

        public GComponent asCom => this as GComponent;
        public GButton asButton => this as GButton;
        public GTextField asTextField => this as GTextField;
        public GTextInput asTextInput => this as GTextInput;

        public void RemoveFromParent()
        {
            if (parent != null)
            {
                parent.RemoveChild(this);
            }
        }

        internal virtual void SetStage(bool value)
        {
            if (onStage == value) return;
            onStage = value;
            if (value) onAddedToStage.Call();
            else onRemovedFromStage.Call();
        }

        public virtual void Dispose()
        {
            if (isDisposed) return;
            isDisposed = true;
            RemoveFromParent();
            UnityEngine.Object.Destroy(displayObject.gameObject);
        }
    }
}
