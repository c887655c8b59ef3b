// Stand-in for the Unity engine: assets loaded from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>
    /// .prefab is a JSON GameObject asset: {"tag", "layer", "position": [x,y,z], "components": {"Type":
    /// {field: value}}, "children": {"Name": {...}}}; .csv and .txt are TextAssets; .wav an AudioClip.
    /// Each asset is loaded once; a missing one is null.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (cache.TryGetValue(path, out var asset)) return asset;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path), name = Path.GetFileName(path);
            // Only these four extensions are recognised; Unity also imports .json, .xml, .bytes
            // and other text files as TextAssets, and formats such as .mp3 and .ogg as AudioClips.
            if (File.Exists(file + ".prefab"))
                asset = Build(name, JsonDocument.Parse(File.ReadAllText(file + ".prefab")).RootElement, null);
            else if (File.Exists(file + ".csv") || File.Exists(file + ".txt"))
                asset = new TextAsset { name = name, text = File.ReadAllText(File.Exists(file + ".csv") ? file + ".csv" : file + ".txt") };
            else if (File.Exists(file + ".wav"))
                asset = new AudioClip { name = name };
            return cache[path] = asset;
        }

        static GameObject Build(string name, JsonElement e, GameObject parent)
        {
            var go = new GameObject(name, true);
            go.transform.Attach(parent?.transform);
            if (e.TryGetProperty("tag", out var v)) go.tag = v.GetString();
            if (e.TryGetProperty("layer", out v)) go.layer = v.GetInt32();
            if (e.TryGetProperty("position", out v)) go.transform.localPosition = Vector(v);
            if (e.TryGetProperty("components", out v))
                foreach (var c in v.EnumerateObject())
                {
                    var component = go.AddComponent(FindType(c.Name));
                    foreach (var f in c.Value.EnumerateObject()) SetField(component, f.Name, f.Value);
                }
            if (e.TryGetProperty("children", out v))
                foreach (var c in v.EnumerateObject()) Build(c.Name, c.Value, go);
            return go;
        }

        static Vector3 Vector(JsonElement v) => new Vector3(v[0].GetSingle(), v[1].GetSingle(), v[2].GetSingle());

        static void SetField(Component c, string name, JsonElement v)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            FieldInfo f = null;
            for (var t = c.GetType(); f is null; t = t.BaseType) f = t.GetField(name, flags);
            var type = f.FieldType;
            if (type == typeof(Vector3)) f.SetValue(c, Vector(v));
            else if (type == typeof(GameObject)) f.SetValue(c, Load(v.GetString()));
            else if (type == typeof(GameObject[])) f.SetValue(c, v.EnumerateArray().Select(p => Load(p.GetString()) as GameObject).ToArray());
            else if (type == typeof(Events.UnityEvent))
                f.SetValue(c, new Events.UnityEvent { owner = c, persistent = v.EnumerateArray().Select(p => p.GetString()).ToList() });
            else f.SetValue(c, JsonSerializer.Deserialize(v.GetRawText(), type));
        }

        /// <summary>Looks in the program's own assemblies, loading them from its folder if need be.</summary>
        static Type FindType(string name)
        {
            Type Find() => AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a == typeof(Object).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == "UnityEngine"))
                .SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
            if (Find() is null)
                foreach (var dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                    try { Assembly.LoadFrom(dll); } catch (BadImageFormatException) { }
            return Find() ?? throw new TypeLoadException("No component type " + name);
        }
    }
}
