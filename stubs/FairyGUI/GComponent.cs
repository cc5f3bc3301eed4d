// Stand-in for FairyGUI's GComponent (the FairyGUI UI library is not here): a GObject holding children, controllers and transitions.
using System.Collections.Generic;

namespace FairyGUI
{
    public partial class GComponent : GObject
    {
        readonly List<GObject> children = new List<GObject>();
        internal readonly List<Controller> controllers = new List<Controller>();
        internal readonly List<Transition> transitions = new List<Transition>();

        public int numChildren => children.Count;
        public ScrollPane scrollPane { get; protected set; }

        public GObject AddChild(GObject child)
        {
            return AddChildAt(child, children.Count);
        }

        public GObject AddChildAt(GObject child, int index)
        {
            if (child.parent == this)
            {
                children.Remove(child);
                // An existing child given an index past the end is moved to the end here; FairyGUI
                // throws for an index above numChildren.
                children.Insert(System.Math.Min(index, children.Count), child);
                return child;
            }
            child.RemoveFromParent();
            children.Insert(index, child);
            child.parent = this;
            child.displayObject.gameObject.transform.SetParent(displayObject.gameObject.transform, false);
            child.SetStage(onStage);
            return child;
        }

        public GObject RemoveChild(GObject child, bool dispose = false)
        {
            if (children.Remove(child))
            {
                child.parent = null;
                child.SetStage(false);
                if (dispose) child.Dispose();
            }
            return child;
        }

        public void RemoveChildren(int beginIndex = 0, int endIndex = -1, bool dispose = false)
        {
            if (endIndex < 0 || endIndex >= children.Count) endIndex = children.Count - 1;
            for (int i = endIndex; i >= beginIndex; i--)
            {
                RemoveChild(children[i], dispose);
            }
        }

        public GObject GetChildAt(int index) => children[index];

        public int GetChildIndex(GObject child) => children.IndexOf(child);

        public GObject GetChild(string name)
        {
            foreach (var c in children)
            {
                if (c.name == name) return c;
            }
            return null;
        }

        public Controller GetController(string name) => controllers.Find(c => c.name == name);

        public Transition GetTransition(string name) => transitions.Find(t => t.name == name);

        internal override void SetStage(bool value)
        {
            if (onStage == value) return;
            base.SetStage(value);
            foreach (var c in children.ToArray())
            {
                c.SetStage(value);
            }
        }

        public override void Dispose()
        {
            if (isDisposed) return;
            foreach (var c in children.ToArray())
            {
                c.Dispose();
            }
            base.Dispose();
        }
    }
}
