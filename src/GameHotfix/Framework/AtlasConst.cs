/*
 * Atlas names as constants; SpriteAtlasMgr.LoadSprite reads an atlas from Atlas/{name}/.
 */
namespace GameHotfix.Framework
{
    public static class AtlasConst
    {
        public const string Skills = "Skills";
    }
}
