// Stand-in for UnityEngine.SpriteRenderer: shows a sprite in the world.
namespace UnityEngine
{
    public partial class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Vector2 size = new Vector2(1f, 1f);
    }
}
