// Stand-in for UnityEngine.Sprite (the engine is not here): a named image; art is a blank placeholder.
namespace UnityEngine
{
    public partial class Sprite : Object
    {
        public Rect rect = new Rect(0, 0, 100, 100);
    }
}
