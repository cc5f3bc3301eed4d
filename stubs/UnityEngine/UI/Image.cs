// Stand-in for uGUI's UnityEngine.UI.Image: shows a sprite, optionally filled in part.
namespace UnityEngine.UI
{
    public partial class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple,
            Sliced,
            Tiled,
            Filled,
        }

        public Sprite sprite;
        public Type type;
        public float fillAmount = 1f;
        public bool preserveAspect;

        /// <summary>Sizes the rect to the sprite's own size.</summary>
        public void SetNativeSize()
        {
            if (sprite != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }
}
