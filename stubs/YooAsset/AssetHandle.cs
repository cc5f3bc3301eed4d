// Stand-in for YooAsset's AssetHandle (Unity asset package): the handle of one loaded asset.
namespace YooAsset
{
    public partial class AssetHandle
    {
        public AssetHandle(UnityEngine.Object assetObject)
        {
            AssetObject = assetObject;
        }

        /// <summary>False when the location had no asset, and after Release.</summary>
        public bool IsValid => AssetObject != null;

        public UnityEngine.Object AssetObject { get; private set; }

        public T GetAssetObject<T>() where T : UnityEngine.Object
        {
            return AssetObject as T;
        }

        public void Release()
        {
            // In this stub this only clears the object, while YooAsset's Release also gives up the
            // handle's hold on the loaded asset.
            AssetObject = null;
        }

        /// <summary>
        /// Builds the prefab the asset describes under parent: a JSON object with "name", its
        /// "components" ({"type": class name, "data": {field: value}}) and its "children" (the same
        /// shape). Null when the asset is missing.
        /// </summary>
        public UnityEngine.GameObject InstantiateSync(UnityEngine.Transform parent = null, bool worldPositionStays = true)
        {
            // In this stub worldPositionStays is ignored and each built object is parented with
            // SetParent(parent, false), unlike YooAsset, which passes the flag on to Unity's
            // Instantiate.
            if (!(AssetObject is UnityEngine.TextAsset text)) return null;
            using var doc = System.Text.Json.JsonDocument.Parse(text.text);
            return Build(doc.RootElement, parent, text.name);
        }

        /// <summary>As InstantiateSync(parent), placed at position and rotation (a drop on the ground).</summary>
        public UnityEngine.GameObject InstantiateSync(UnityEngine.Vector3 position, UnityEngine.Quaternion rotation, UnityEngine.Transform parent = null)
        {
            var go = InstantiateSync(parent);
            if (go != null)
            {
                go.transform.position = position;
                go.transform.rotation = rotation;
            }
            return go;
        }

        static readonly System.Text.Json.JsonSerializerOptions s_FieldOptions = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };

        static UnityEngine.GameObject Build(System.Text.Json.JsonElement node, UnityEngine.Transform parent, string defaultName)
        {
            string name = node.TryGetProperty("name", out var n) ? n.GetString() : defaultName;
            var go = new UnityEngine.GameObject(name + "(Clone)");
            if (parent != null) go.transform.SetParent(parent, false);
            if (node.TryGetProperty("components", out var comps))
            {
                foreach (var comp in comps.EnumerateArray())
                {
                    System.Type type = FindType(comp.GetProperty("type").GetString());
                    if (type == null) continue;
                    var c = go.GetComponent(type) ?? go.AddComponent(type);
                    if (!comp.TryGetProperty("data", out var data)) continue;
                    foreach (var field in data.EnumerateObject())
                    {
                        var f = type.GetField(field.Name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                        if (f != null) f.SetValue(c, System.Text.Json.JsonSerializer.Deserialize(field.Value.GetRawText(), f.FieldType, s_FieldOptions));
                    }
                }
            }
            if (node.TryGetProperty("children", out var children))
            {
                foreach (var child in children.EnumerateArray())
                {
                    var cgo = Build(child, go.transform, "Child");
                    cgo.name = cgo.name.Replace("(Clone)", "");
                }
            }
            return go;
        }

        static System.Type FindType(string typeName)
        {
            foreach (var asm in System.AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = asm.GetType(typeName);
                if (t != null) return t;
            }
            return null;
        }
    }
}
