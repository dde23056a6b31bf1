// Stand-in for Unity's engine (UnityEngine): Resources and the assets it loads. Resources/ beside the game's
// assembly holds the text assets; art is a blank placeholder named after its path; a prefab is a blank one
// (see Prefabs). A loaded asset is cached, as Unity hands out one object per asset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        internal static string Root;
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly string[] textExtensions = { ".txt", ".json", ".bytes", ".xml", ".csv" };

        internal static string DefaultRoot()
        {
            var game = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "Assembly-CSharp");
            // CodeBase is where the assembly was loaded from, before any shadow copy (as a test runner makes).
            string dir = game != null ? Path.GetDirectoryName(new Uri(game.CodeBase).LocalPath) : AppDomain.CurrentDomain.BaseDirectory;
            return Path.Combine(dir, "Resources");
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            if (Root == null) Root = DefaultRoot();
            string key = type.FullName + ":" + path;
            Object o;
            if (cache.TryGetValue(key, out o) && o) return o;
            o = Find(path, type);
            if (o != null) cache[key] = o;
            return o;
        }

        static Object Find(string path, Type type)
        {
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                foreach (string ext in textExtensions)
                {
                    string file = Path.Combine(Root, path + ext);
                    if (File.Exists(file)) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
                }
                if (type == typeof(TextAsset)) return null;
            }
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || (type == typeof(Object) && Prefabs.IsPrefab(path)))
            {
                GameObject prefab = Prefabs.Build(path);
                if (prefab == null || type == typeof(GameObject) || type == typeof(Object)) return prefab;
                return prefab.GetComponent(type);
            }
            // A non-abstract art type with a parameterless constructor always gets a new blank
            // instance, even when no file exists for the path, while Unity returns null for a path
            // with no asset.
            Type art = type == typeof(Object) ? Prefabs.ArtType(path) : type;
            if (art.IsAbstract || art.GetConstructor(Type.EmptyTypes) == null) return null;
            Object asset = (Object)Activator.CreateInstance(art);
            asset.name = Path.GetFileName(path);
            return asset;
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            // The load is done synchronously, so the request is already complete when returned;
            // Unity loads over later frames.
            return new ResourceRequest { asset = Load(path, type), isDone = true, progress = 1 };
        }

        /// <summary>
        /// Nothing is freed in this stub, and the asset stays in the cache; Unity unloads the
        /// asset's memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1 }; }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this(new byte[0]) { }
        internal TextAsset(byte[] data) { this.data = data; }
        public string text { get { return new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'); } }
        public byte[] bytes { get { return data; } }
        public override string ToString() { return text; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 64;
        public virtual int height { get; set; } = 64;
    }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
    public class RenderTexture : Texture
    {
        public RenderTexture() { }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>
        /// The pivot argument is ignored here, while Unity stores it in the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture == null ? "" : texture.name };
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name yields a new Shader in this stub, whereas Unity returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Material() { }
        /// <summary>
        /// Only name, shader and color are copied, not mainTexture or properties set through
        /// SetColor, SetFloat or SetTexture; Unity's copy constructor copies all of the source
        /// material's properties.
        /// </summary>
        public Material(Material source) { name = source.name; shader = source.shader; color = source.color; }
        public Material(Shader shader) { this.shader = shader; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public void SetColor(string name, Color value) { properties[name] = value; }
        public Color GetColor(string name) { object v; return properties.TryGetValue(name, out v) ? (Color)v : Color.white; }
        public void SetFloat(string name, float value) { properties[name] = value; }
        public float GetFloat(string name) { object v; return properties.TryGetValue(name, out v) ? (float)v : 0f; }
        public void SetTexture(string name, Texture value) { properties[name] = value; }
        internal override Object CloneAsset()
        {
            Material m = new Material(this) { mainTexture = mainTexture };
            foreach (var p in properties) m.properties[p.Key] = p.Value;
            return m;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public class Mesh : Object { }
}

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        /// <summary>
        /// The new() constraint is an extra demand of this stub: Unity's CreateInstance&lt;T&gt;
        /// accepts any ScriptableObject type.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }
}
