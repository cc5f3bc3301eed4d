// Stand-in for UnityEngine.JsonUtility (Unity engine): JSON of an object's public fields, as Unity serializes them.
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static partial class JsonUtility
    {
        // Fields only: properties are not serialized, and fields missing from the text keep the
        // values the object was created with.
        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers =
                {
                    info =>
                    {
                        for (int i = info.Properties.Count - 1; i >= 0; i--)
                            if (info.Properties[i].AttributeProvider is PropertyInfo) info.Properties.RemoveAt(i);
                    }
                }
            }
        };

        static readonly JsonSerializerOptions s_Pretty = new JsonSerializerOptions(s_Options) { WriteIndented = true };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, s_Options);

        public static string ToJson(object obj, bool prettyPrint = false) =>
            JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? s_Pretty : s_Options);
    }
}
