// Stands in for the BehaviorDesigner asset's deserialization of a saved tree. A tree here is a JSON file: its top
// object is the root task. Each task object names its class in "task" (the class name, or the full name where two
// namespaces share it), lists its child tasks in "children", and sets any other field by name: "@Name" binds a
// shared-variable field to the tree's variable Name (made from the field's type on first use and shared by every
// task bound to it); another value sets the field, or the value of a shared-variable field of its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    internal static partial class JSONDeserialization
    {
        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Converters = { new JsonStringEnumConverter() }
        };

        static readonly Dictionary<string, Type> s_TaskTypes = new Dictionary<string, Type>();

        internal static void Load(string json, BehaviorSource source)
        {
            using JsonDocument document = JsonDocument.Parse(json);
            source.RootTask = ReadTask(document.RootElement, source);
        }

        static Task ReadTask(JsonElement node, BehaviorSource source)
        {
            string name = node.GetProperty("task").GetString();
            Type type = FindTaskType(name);
            var task = (Task)Activator.CreateInstance(type);
            foreach (JsonProperty property in node.EnumerateObject())
            {
                if (property.Name == "task") continue;
                if (property.Name == "children")
                {
                    if (!(task is ParentTask parent))
                        throw new InvalidDataException($"Tree {source.behaviorName}: {name} takes no children");
                    foreach (JsonElement child in property.Value.EnumerateArray())
                        parent.Children.Add(ReadTask(child, source));
                    continue;
                }
                FieldInfo field = Fields(type).FirstOrDefault(f => f.Name == property.Name)
                    ?? throw new InvalidDataException($"Tree {source.behaviorName}: {name} has no field {property.Name}");
                field.SetValue(task, ReadValue(field.FieldType, property.Value, source, name));
            }
            // The engine's serializer leaves no serialized shared-variable field null.
            foreach (FieldInfo field in Fields(type))
            {
                if (typeof(SharedVariable).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract
                    && (field.IsPublic || field.IsDefined(typeof(SerializeField))) && field.GetValue(task) == null)
                    field.SetValue(task, NewVariable(field.FieldType));
            }
            return task;
        }

        static object ReadValue(Type fieldType, JsonElement value, BehaviorSource source, string taskName)
        {
            if (!typeof(SharedVariable).IsAssignableFrom(fieldType))
                return JsonSerializer.Deserialize(value.GetRawText(), fieldType, s_Options);
            if (value.ValueKind == JsonValueKind.String && value.GetString().StartsWith("@"))
            {
                string variableName = value.GetString().Substring(1);
                SharedVariable variable = source.GetVariable(variableName);
                if (variable == null)
                {
                    variable = NewVariable(fieldType);
                    source.SetVariable(variableName, variable);
                }
                else if (!fieldType.IsInstanceOfType(variable))
                {
                    throw new InvalidDataException($"Tree {source.behaviorName}: {taskName} binds a {fieldType.Name} to {variableName}, a {variable.GetType().Name}");
                }
                return variable;
            }
            SharedVariable own = NewVariable(fieldType);
            own.SetValue(JsonSerializer.Deserialize(value.GetRawText(), ValueType(fieldType), s_Options));
            return own;
        }

        static SharedVariable NewVariable(Type type)
        {
            var variable = (SharedVariable)Activator.CreateInstance(type);
            Type valueType = ValueType(type);
            // The engine deserializes a serialized list as an empty one, never null.
            if (typeof(IList).IsAssignableFrom(valueType) && !valueType.IsArray)
                variable.SetValue(Activator.CreateInstance(valueType));
            return variable;
        }

        static Type ValueType(Type sharedType)
        {
            for (Type t = sharedType; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(SharedVariable<>))
                    return t.GetGenericArguments()[0];
            throw new InvalidDataException($"{sharedType.Name} holds no value type");
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return field;
        }

        static Type FindTaskType(string name)
        {
            if (s_TaskTypes.TryGetValue(name, out Type type)) return type;
            List<Type> found = TaskTypes(AppDomain.CurrentDomain.GetAssemblies(), name);
            if (found.Count == 0)
            {
                // The game's assembly may not be loaded yet when the first tree is read.
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().ToArray())
                    foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
                        try { Assembly.Load(reference); } catch (IOException) { } catch (BadImageFormatException) { }
                found = TaskTypes(AppDomain.CurrentDomain.GetAssemblies(), name);
            }
            if (found.Count != 1)
                throw new InvalidDataException(found.Count == 0 ? $"No task class {name}"
                    : $"Task class {name} is ambiguous: {string.Join(", ", found.Select(t => t.FullName))}");
            return s_TaskTypes[name] = found[0];
        }

        static List<Type> TaskTypes(IEnumerable<Assembly> assemblies, string name)
        {
            var found = new List<Type>();
            foreach (Assembly assembly in assemblies.Distinct())
            {
                if (assembly.IsDynamic) continue;
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                found.AddRange(types.Where(t => typeof(Task).IsAssignableFrom(t) && !t.IsAbstract && (t.FullName == name || t.Name == name)));
            }
            return found.Any(t => t.FullName == name) ? found.Where(t => t.FullName == name).ToList() : found;
        }
    }
}
