// Stand-in for YooAsset's YooAssets (Unity asset package): loads assets from a folder of files.
using System;
using System.IO;
using UnityEngine;

namespace YooAsset
{
    public static partial class YooAssets
    {
        /// <summary>
        /// The folder the assets are read from; a location is a path under it, with or without its
        /// extension ("Scene" finds Scene.json). A prefab is the JSON text of what it holds, which
        /// AssetHandle.InstantiateSync builds.
        /// </summary>
        public static string AssetRoot { get; } = Path.Combine(AppContext.BaseDirectory, "Data");

        public static AssetHandle LoadAssetSync<T>(string location) where T : UnityEngine.Object
        {
            return LoadAssetSync(location, typeof(T));
        }

        public static AssetHandle LoadAssetSync(string location)
        {
            return LoadAssetSync(location, typeof(UnityEngine.Object));
        }

        private static AssetHandle LoadAssetSync(string location, Type type)
        {
            string file = FindFile(location);
            if (file == null || !(type.IsAssignableFrom(typeof(TextAsset)) || type == typeof(GameObject)))
            {
                return new AssetHandle(null);
            }
            return new AssetHandle(new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) });
        }

        private static string FindFile(string location)
        {
            if (string.IsNullOrEmpty(location))
            {
                return null;
            }
            string path = Path.Combine(AssetRoot, location);
            if (File.Exists(path))
            {
                return path;
            }
            string dir = Path.GetDirectoryName(path);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            string[] files = Directory.GetFiles(dir, Path.GetFileName(path) + ".*");
            return files.Length > 0 ? files[0] : null;
        }
    }
}
