// Stand-in for UnityEngine.Sprite (the engine is not here): a named image; art is a blank placeholder.
namespace UnityEngine
{
    public partial class Sprite : Object
    {
        public Rect rect = new Rect(0, 0, 100, 100);
        public Texture2D texture;
        public Vector2 pivot;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, rect = rect, pivot = pivot };
    }
}
