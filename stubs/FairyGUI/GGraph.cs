// Stand-in for FairyGUI's GGraph (the FairyGUI UI library is not here): a drawn shape that can host an engine object.
using UnityEngine;

namespace FairyGUI
{
    public partial class GGraph : GObject
    {
        public void DrawRect(float aWidth, float aHeight, int lineSize, Color lineColor, Color fillColor)
        {
            SetSize(aWidth, aHeight);
        }

        public void SetNativeObject(GoWrapper obj)
        {
            obj.gOwner = this;
            obj.displayParent = displayObject.gameObject.transform;
        }
    }
}
