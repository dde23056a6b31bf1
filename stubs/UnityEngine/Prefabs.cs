// Stand-in for Unity's engine (UnityEngine): blank prefabs and scenes, read from Resources/prefabs.txt.
// A blank prefab is a GameObject named after its path's last segment, carrying the component of that name,
// or the components that prefabs.txt lists for the path. Its lines:
//   PATH = Component Component ...   a prefab's components ("PATH/" covers every prefab below a folder)
//   PATH/a/b = Component ...         a child a/b that the prefab at PATH holds, with its components
//   art PATH = Type                  the type of art that a load without a type finds there (Texture2D otherwise)
//   array Script.field = N           how many elements a prefab's author put in an array or list field (1 otherwise)
//   tag PATH = Tag                   the tag of a prefab's GameObject
//   empty Script.field =             a reference field that the prefab's author left empty (the script fills it)
//   set PATH Component.member = VALUE  a value that the prefab's author gave a component's property (true, a number,
//                                    or x,y,z)
//   anim PATH PARAM:N,N... = TIME:Method[:param] ...   the events of the animation state that the Animator's int
//                                    PARAM set to N starts: each Method is sent to the object's scripts (SendMessage,
//                                    with its param) TIME seconds (at speed 1) into the state, in the order written
//   anim PATH STATE = TIME:Method ...  the events of the state that Animator.Play starts by its name
//   scene NAME = PATH PATH ...       a scene's root prefabs; scenes are numbered in the order of their lines
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    internal static class Prefabs
    {
        static readonly Dictionary<string, string[]> prefabs = new Dictionary<string, string[]>();
        static readonly Dictionary<string, string> art = new Dictionary<string, string>();
        static readonly Dictionary<string, int> arrays = new Dictionary<string, int>();
        static readonly Dictionary<string, string> tags = new Dictionary<string, string>();
        static readonly HashSet<string> empty = new HashSet<string>();
        static readonly List<Tuple<string, string, string[]>> sets = new List<Tuple<string, string, string[]>>();
        static readonly List<Tuple<string, string, string[]>> anims = new List<Tuple<string, string, string[]>>();
        internal static readonly List<KeyValuePair<string, string[]>> scenes = new List<KeyValuePair<string, string[]>>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static bool loaded;

        internal static void Load()
        {
            prefabs.Clear(); art.Clear(); arrays.Clear(); empty.Clear(); scenes.Clear(); tags.Clear(); sets.Clear(); anims.Clear();
            loaded = true;
            string file = Path.Combine(Resources.Root, "prefabs.txt");
            if (!File.Exists(file)) return;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.Length == 0 || line.StartsWith("#") || eq < 0) continue;
                string key = line.Substring(0, eq).Trim();
                string[] values = line.Substring(eq + 1).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (key.StartsWith("scene ")) scenes.Add(new KeyValuePair<string, string[]>(key.Substring(6).Trim(), values));
                else if (key.StartsWith("art ")) art[key.Substring(4).Trim()] = values.FirstOrDefault();
                else if (key.StartsWith("tag ")) tags[key.Substring(4).Trim()] = values.FirstOrDefault();
                else if (key.StartsWith("array ")) arrays[key.Substring(6).Trim()] = int.Parse(values[0]);
                else if (key.StartsWith("empty ")) empty.Add(key.Substring(6).Trim());
                else if (key.StartsWith("set ")) sets.Add(PathAnd(key.Substring(4), values));
                else if (key.StartsWith("anim ")) anims.Add(PathAnd(key.Substring(5), values));
                else prefabs[key] = values;
            }
        }
        /// <summary>"PATH NAME" (the path may hold spaces) and the line's values.</summary>
        static Tuple<string, string, string[]> PathAnd(string key, string[] values)
        {
            int space = key.LastIndexOf(' ');
            return Tuple.Create(key.Substring(0, space).Trim(), key.Substring(space + 1), values);
        }
        static bool Covers(string key, string path) { return key == path || (key.EndsWith("/") && path.StartsWith(key)); }

        static void Ensure() { if (!loaded) { if (Resources.Root == null) Resources.Root = Resources.DefaultRoot(); Load(); } }

        static string[] Entry(string path)
        {
            Ensure();
            string[] comps;
            if (prefabs.TryGetValue(path, out comps)) return comps;
            foreach (var p in prefabs) if (p.Key.EndsWith("/") && path.StartsWith(p.Key)) return p.Value;
            return null;
        }

        internal static bool IsPrefab(string path) { return Entry(path) != null || ComponentType(Path.GetFileName(path)) != null; }

        internal static GameObject Build(string path)
        {
            string name = Path.GetFileName(path);
            string[] comps = Entry(path);
            IEnumerable<Type> list = comps != null ? comps.Select(ComponentType) : new[] { ComponentType(name) };
            GameObject go = new GameObject(name, true) { blank = true };
            string tag;
            if (tags.TryGetValue(path, out tag)) go.tag = tag;
            foreach (Type t in list)
            {
                if (t != null) go.AddComponentSilently(t);
            }
            foreach (var child in prefabs.Where(p => p.Key.StartsWith(path + "/")).OrderBy(p => p.Key))
            {
                Transform t = go.transform.Find(child.Key.Substring(path.Length + 1));
                foreach (string c in child.Value) if (ComponentType(c) != null) t.gameObject.AddComponentSilently(ComponentType(c));
            }
            if (comps != null && comps.Any(c => ComponentType(c) == null)) Debug.LogWarning("prefabs.txt names an unknown component for " + path);
            foreach (var set in sets.Where(v => Covers(v.Item1, path)))
            {
                string[] member = set.Item2.Split('.');
                Component c = member[0] == "Transform" ? go.transform : go.GetComponent(member[0]);
                var property = c == null ? null : c.GetType().GetProperty(member[1]);
                if (property == null)
                {
                    Debug.LogWarning("prefabs.txt sets an unknown " + set.Item2 + " for " + path);
                    continue;
                }
                var culture = System.Globalization.CultureInfo.InvariantCulture;
                float[] xyz = property.PropertyType == typeof(Vector3) ? set.Item3[0].Split(',').Select(x => float.Parse(x, culture)).ToArray() : null;
                property.SetValue(c, xyz != null ? new Vector3(xyz[0], xyz[1], xyz[2]) : Convert.ChangeType(set.Item3[0], property.PropertyType, culture));
            }
            var events = new Dictionary<string, string[]>();
            foreach (var a in anims.Where(a => Covers(a.Item1, path)))
            {
                string[] state = a.Item2.Split(':');
                if (state.Length == 1) events[state[0]] = a.Item3;
                else foreach (string value in state[1].Split(',')) events[state[0] + ":" + value] = a.Item3;
            }
            foreach (Animator animator in go.GetComponents<Animator>()) animator.events = events;
            return go;
        }

        internal static Type ArtType(string path)
        {
            Ensure();
            foreach (var a in art) if (path.StartsWith(a.Key)) return FindType(a.Value) ?? typeof(Texture2D);
            return typeof(Texture2D);
        }

        internal static int ArrayCount(string script, string field)
        {
            Ensure();
            int n;
            return arrays.TryGetValue(script + "." + field, out n) ? n : 1;
        }

        internal static bool LeftEmpty(string script, string field)
        {
            Ensure();
            return empty.Contains(script + "." + field);
        }

        internal static Type ComponentType(string name)
        {
            Type t = FindType(name);
            return t != null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract ? t : null;
        }

        static Type FindType(string name)
        {
            Type t;
            if (types.TryGetValue(name, out t)) return t;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = asm.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { all = e.Types.Where(x => x != null).ToArray(); }
                t = all.FirstOrDefault(x => x.Name == name && typeof(Object).IsAssignableFrom(x) && !x.IsGenericType);
                if (t != null) break;
            }
            types[name] = t;
            return t;
        }

        internal static string[] Scene(string name)
        {
            Ensure();
            return scenes.Where(s => s.Key == name).Select(s => s.Value).FirstOrDefault();
        }
    }
}
