/*
 * Reads text files under Root to build GameObject trees, caches other assets by path, and recycles
 * built objects in pools keyed by prefab path. ConstructObjAsync and CollectObj work as a pair:
 * the first records which path made an object, and the second needs that record to pool it.
 * Component names in prefab lines become types by searching the loaded assemblies under a fixed
 * namespace list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace GameHotfix
{
    /// <summary>
    /// Loads the game's assets from Res/ beside the program and pools the objects made from prefabs.
    /// A prefab is a text file, one object a line: its path under the root ("." for the root), then
    /// after " : " the components it has, "!" when it starts inactive, and a quoted text for its Text. Art (sprites, sounds) has no files here:
    /// each is a blank placeholder named after its path.
    /// </summary>
    public static class ResourceManager
    {
        /// <summary>
        /// Read on every load, so changing it affects later loads only.
        /// </summary>
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Res");

        private static readonly Dictionary<string, Stack<GameObject>> Pools = new Dictionary<string, Stack<GameObject>>();
        /// <summary>
        /// Maps each object built by ConstructObjAsync to its path; CollectObj pools only objects
        /// found here.
        /// </summary>
        private static readonly Dictionary<GameObject, string> Made = new Dictionary<GameObject, string>();
        /// <summary>
        /// Holds one shared instance per path for LoadAssetAsync.
        /// </summary>
        private static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Type> ComponentTypes = new Dictionary<string, Type>();
        private static Transform _poolRoot;

        public static async UniTask<byte[]> LoadBytesAsync(string path)
        {
            var file = Path.Combine(Root, path);
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        public static async UniTask<GameObject> ConstructObjAsync(string path)
        {
            if (Pools.TryGetValue(path, out var pool))
            {
                while (pool.Count > 0)
                {
                    var pooled = pool.Pop();
                    // Popped entries that Unity has destroyed compare equal to null and are
                    // skipped.
                    if (pooled == null) continue;
                    // Detaches the object from the inactive pool root and reactivates it, so the
                    // caller gets it at the scene root, active.
                    pooled.transform.SetParent(null, false);
                    pooled.SetActive(true);
                    return pooled;
                }
            }
            var go = LoadPrefab(path);
            if (go == null) return null;
            Made[go] = path;
            return go;
        }

        /// <summary>Puts an object made here back in its pool; with <paramref name="pool"/> false, or one not made here, it is destroyed.</summary>
        public static void CollectObj(GameObject go, bool pool = true)
        {
            if (go == null) return;
            if (!pool || !Made.TryGetValue(go, out var path))
            {
                Made.Remove(go);
                Object.Destroy(go);
                return;
            }
            // Created on first use and kept inactive, so objects parked under it are hidden
            // without deactivating each one.
            if (_poolRoot == null)
            {
                var root = new GameObject("ResPool");
                root.SetActive(false);
                _poolRoot = root.transform;
            }
            go.transform.SetParent(_poolRoot, false);
            if (!Pools.TryGetValue(path, out var stack)) Pools[path] = stack = new Stack<GameObject>();
            // Keeps the same object from being pushed twice and then handed out to two callers.
            if (!stack.Contains(go)) stack.Push(go);
        }

        public static async UniTask<T> LoadAssetAsync<T>(string path) where T : Object
        {
            // A cached asset of another type does not count and is replaced below, for example a
            // path loaded as Sprite after it was loaded as GameObject.
            if (Assets.TryGetValue(path, out var cached) && cached is T hit) return hit;
            Object asset;
            if (typeof(T) == typeof(GameObject))
            {
                // The built GameObject is kept inactive as a template, and the same instance is
                // returned to every caller.
                asset = LoadPrefab(path);
                if (asset == null) return null;
                ((GameObject)asset).SetActive(false);
            }
            else
            {
                // Other types are created empty through their constructor, non-public allowed, and
                // named after the file.
                asset = (Object)Activator.CreateInstance(typeof(T), true);
            }
            asset.name = Path.GetFileNameWithoutExtension(path);
            Assets[path] = asset;
            return (T)asset;
        }

        private static GameObject LoadPrefab(string path)
        {
            var file = Path.Combine(Root, path);
            if (!File.Exists(file))
            {
                GameInit.Framework.Logger.LogError("ResourceManager: no prefab " + path);
                return null;
            }
            var root = new GameObject(Path.GetFileNameWithoutExtension(path));
            root.AddComponent<RectTransform>();
            foreach (var raw in File.ReadAllLines(file))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string text = null;
                int quote = line.IndexOf('"');
                // Everything after the first quote is the Text content, with trailing quotes
                // removed. Example: Panel/Title : Text "Hi" gives text Hi, node Panel/Title and
                // parts [Text].
                if (quote >= 0)
                {
                    text = line.Substring(quote + 1).TrimEnd('"');
                    line = line.Substring(0, quote).Trim();
                }
                int colon = line.IndexOf(" : ", StringComparison.Ordinal);
                var nodePath = colon >= 0 ? line.Substring(0, colon).Trim() : line;
                var parts = colon >= 0 ? line.Substring(colon + 3).Split(' ', StringSplitOptions.RemoveEmptyEntries) : new string[0];
                // Missing path segments are created along the way, so a line may name a deep child
                // before its parents get lines.
                var node = nodePath == "." ? root : Child(root.transform, nodePath);
                for (int i = 0; i < parts.Length; i++)
                {
                    // Components already on the node are not added again, so repeating a line is
                    // harmless.
                    if (parts[i] == "!") node.SetActive(false);
                    else if (node.GetComponent(FindType(parts[i])) == null) node.AddComponent(FindType(parts[i]));
                }
                // Text is set only if the node has a Text component by this point, so Text must be
                // listed on the same line or an earlier one.
                if (text != null && node.GetComponent<Text>() is Text label) label.text = text;
            }
            return root;
        }

        private static GameObject Child(Transform root, string path)
        {
            var t = root;
            foreach (var name in path.Split('/'))
            {
                var next = t.Find(name);
                if (next == null)
                {
                    var go = new GameObject(name);
                    go.AddComponent<RectTransform>();
                    go.transform.SetParent(t, false);
                    next = go.transform;
                }
                t = next;
            }
            return t.gameObject;
        }

        private static Type FindType(string name)
        {
            if (ComponentTypes.TryGetValue(name, out var type)) return type;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // For each assembly the namespaces are tried in this order, and the first type
                // deriving from Component wins; it is cached under the bare name.
                foreach (var ns in new[] { "UnityEngine.UI.", "UnityEngine.", "UnityEngine.EventSystems.", "Spine.Unity.", "GameHotfix.Framework.", "GameInit.Game." })
                {
                    type = assembly.GetType(ns + name);
                    if (type != null && typeof(Component).IsAssignableFrom(type))
                    {
                        ComponentTypes[name] = type;
                        return type;
                    }
                }
            }
            // An unknown name throws, and the exception passes out of LoadPrefab and the public
            // load calls.
            throw new InvalidDataException("ResourceManager: no component type " + name);
        }
    }
}
