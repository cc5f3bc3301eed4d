/*
 * Builds asset paths relative to ResourceManager.Root from a bare name; for example,
 * GetConfigPath("Item") gives Config/Item.bytes.
 */
namespace GameHotfix
{
    /// <summary>
    /// Where the game's assets lie under Res/.
    /// </summary>
    public static class ResPathUtils
    {
        public static string GetUIPrefab(string name)
        {
            return "UI/" + name + ".prefab";
        }

        public static string GetSoundPath(string name)
        {
            return "Sound/" + name + ".mp3";
        }

        public static string GetConfigPath(string name)
        {
            return "Config/" + name + ".bytes";
        }
    }
}
