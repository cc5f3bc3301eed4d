// Stand-in for FairyGUI's UIConfig (the FairyGUI UI library is not here): the global UI settings.
using UnityEngine;

namespace FairyGUI
{
    public partial class UIConfig
    {
        public static bool bringWindowToFrontOnClick = true;
        public static Color modalLayerColor = new Color(0, 0, 0, 0.4f);
        public static string defaultFont = "";
    }
}
