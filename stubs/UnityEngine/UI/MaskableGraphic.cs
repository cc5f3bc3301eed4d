// Stand-in for uGUI's UnityEngine.UI.MaskableGraphic.
namespace UnityEngine.UI
{
    public abstract partial class MaskableGraphic : Graphic
    {
    }
}
