// Stand-in for FairyGUI's GoWrapper (the FairyGUI UI library is not here): holds an engine object inside the UI tree.
using UnityEngine;

namespace FairyGUI
{
    public partial class GoWrapper
    {
        public GObject gOwner;
        internal Transform displayParent;
        public GameObject wrapTarget { get; private set; }
        public GameObject gameObject => wrapTarget;
        bool _visible = true;

        public bool visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                if (wrapTarget != null) wrapTarget.SetActive(value);
            }
        }

        /// <summary>
        /// cloneMaterial is ignored in this stub, whereas FairyGUI copies the target's materials
        /// when it is true.
        /// </summary>
        public void SetWrapTarget(GameObject target, bool cloneMaterial)
        {
            wrapTarget = target;
            if (target != null && displayParent != null)
            {
                target.transform.SetParent(displayParent, false);
            }
        }

        public void Dispose()
        {
            if (wrapTarget != null)
            {
                Object.Destroy(wrapTarget);
            }
            wrapTarget = null;
        }
    }
}
