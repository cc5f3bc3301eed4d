// Stand-in for FairyGUI's GProgressBar (the FairyGUI UI library is not here): a value bar.
namespace FairyGUI
{
    public partial class GProgressBar : GComponent
    {
        public double value;
        public double max = 100;
    }
}
