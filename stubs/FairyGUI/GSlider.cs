// Stand-in for FairyGUI's GSlider (the FairyGUI UI library is not here): a draggable value bar.
namespace FairyGUI
{
    public partial class GSlider : GComponent
    {
        public double value;
        public double min;
        public double max = 100;
        public EventListener onChanged { get; private set; }

        public GSlider()
        {
            onChanged = new EventListener(this, "onChanged");
        }
    }
}
