// Stand-in for uGUI's UnityEngine.UI.RawImage: a drawn texture; only its colour is used here.
namespace UnityEngine.UI
{
    public partial class RawImage : MaskableGraphic
    {
    }
}
