// Stands in for the Unity engine's AssetBundle: a bundle file holds no engine assets here, so loading one finds the
// file (null when it is missing, as Unity does) and it gives no assets.
using System.IO;

namespace UnityEngine
{
    public partial class AssetBundle : Object
    {
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) return null;
            return new AssetBundle { name = Path.GetFileName(path) };
        }

        public Object[] LoadAllAssets()
        {
            return new Object[0];
        }
    }
}
