/*
 * Builds relative asset paths by putting each name between a folder prefix and a file extension,
 * joined with ZString.Concat. For example, GetModelPath("Knight") yields "Model/Knight.prefab".
 * Effects, bullets, monsters and heroes are also prefabs, map images are .png and materials are
 * .mat. The name is not checked, so an empty name gives a bare folder and extension.
 */
using Cysharp.Text;

namespace GameHotfix.Game
{
    public class GameResPathUtils
    {
        public static string GetMapSpritePath(string name)
        {
            return ZString.Concat("MapImage/", name, ".png");
        }

        public static string GetModelPath(string name)
        {
            return ZString.Concat("Model/", name, ".prefab");
        }
        public static string GetMaterialPath(string name)
        {
            return ZString.Concat("Material/", name, ".mat");
        }

        public static string GetEffectPrefab(string name)
        {
            return ZString.Concat("Effect/", name, ".prefab");
        }
        public static string GetBulletPrefab(string name)
        {
            return ZString.Concat("Bullet/", name, ".prefab");
        }
        public static string GetMonsterPrefab(string name)
        {
            return ZString.Concat("Monster/", name, ".prefab");
        }

        public static string GetHeroPrefab(string name)
        {
            return ZString.Concat("Hero/", name, ".prefab");
        }
    }
}
