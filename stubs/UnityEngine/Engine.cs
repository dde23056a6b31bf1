// Stand-in for Unity's engine (UnityEngine): the host side that the player (example/) and the tests drive.
// It keeps the scene, sends Unity's messages by name (Awake, OnEnable, Start, Update, the trigger messages, ...),
// runs Invoke, coroutines, destruction at the end of the frame and scene loads, one frame per RunFrame call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static readonly List<Component> ticking = new List<Component>();
        static readonly List<KeyValuePair<float, Object>> delayedDestroy = new List<KeyValuePair<float, Object>>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

        /// <summary>Every exception that a script threw and the engine logged, as Unity logs them.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        internal sealed class InvokeEntry
        {
            public readonly MonoBehaviour owner; public readonly string method; public float time; public readonly float repeat;
            public InvokeEntry(MonoBehaviour owner, string method, float time, float repeat) { this.owner = owner; this.method = method; this.time = time; this.repeat = repeat; }
        }

        /// <summary>Starts the engine on a Resources folder (by default the one beside the game's assembly).</summary>
        public static void Init(string resourcesPath = null)
        {
            Reset();
            try
            {
                // The game's assembly and its plugins, so that a prefab finds its components by name.
                Assembly game = Assembly.Load("Assembly-CSharp");
                foreach (AssemblyName referenced in game.GetReferencedAssemblies()) Assembly.Load(referenced);
            }
            catch (IOException) { }
            Resources.Root = resourcesPath ?? Resources.DefaultRoot();
            Prefabs.Load();
        }

        /// <summary>Destroys everything and starts the clock again.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray()) DestroyNow(go);
            roots.Clear(); objects.Clear(); behaviours.Clear(); ticking.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear();
            delayedDestroy.Clear(); pendingStart.Clear(); Exceptions.Clear();
            SceneManagement.SceneManager.Reset();
            Time.Reset();
        }

        /// <summary>Loads a scene at once: the named one, or the first in build order.</summary>
        public static void LoadFirstScene(string name = null) { SceneManagement.SceneManager.LoadSceneNow(name ?? Prefabs.scenes[0].Key); }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.Advance(deltaTime);
            RunStarts();
            // FixedUpdate and the trigger step run exactly once per frame, whatever deltaTime is,
            // while Unity runs them at a fixed timestep, zero or more times a frame.
            ForEachActive("FixedUpdate");
            Physics.SendTriggers();
            RunStarts();
            ForEachActive("Update");
            foreach (Component c in ticking.ToArray()) if (!c.m_Destroyed) ((ITicking)c).Tick(Time.deltaTime);
            RunInvokes();
            RunCoroutines(Coroutine.Phase.Update);
            RunStarts();
            ForEachActive("LateUpdate");
            RunCoroutines(Coroutine.Phase.EndOfFrame);
            EndOfFrame();
        }

        /// <summary>Runs frames of deltaTime until seconds have passed on the engine's clock.</summary>
        public static void RunFor(float seconds, float deltaTime = 0.02f)
        {
            float end = Time.time + seconds;
            do RunFrame(deltaTime); while (Time.time < end);
        }

        /// <summary>Sends OnApplicationQuit to every script, as Unity does when the player quits.</summary>
        public static void Quit() { foreach (MonoBehaviour mb in behaviours.ToArray()) if (mb) Call(mb, "OnApplicationQuit", null); }
        public static void Pause(bool paused) { foreach (MonoBehaviour mb in behaviours.ToArray()) if (mb && mb.awoken) Call(mb, "OnApplicationPause", paused); }

        public static IEnumerable<GameObject> Roots() { return roots.Where(g => !g.m_Destroyed).ToArray(); }
        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.m_Destroyed).ToArray(); }

        internal static bool IsEngineType(Type t) { return t.Assembly == typeof(Engine).Assembly; }

        internal static void Register(GameObject go) { objects.Add(go); roots.Add(go); }

        static bool Runs(MonoBehaviour mb) { return mb.awoken && !mb.m_Destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        static void ForEachActive(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (Runs(mb) && mb.started) Call(mb, message, null);
            }
        }

        static void RunStarts()
        {
            while (pendingStart.Count > 0)
            {
                MonoBehaviour[] batch = pendingStart.ToArray();
                pendingStart.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    if (mb.started || !Runs(mb)) continue;
                    mb.started = true;
                    // The enumerator that a Start returns is dropped here and never stepped, while
                    // Unity runs an IEnumerator Start as a coroutine.
                    Call(mb, "Start", null);
                }
            }
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (!invokes.Contains(e) || e.time > Time.time) continue;
                if (e.owner.m_Destroyed) { invokes.Remove(e); continue; }
                if (e.repeat > 0) e.time += e.repeat; else invokes.Remove(e);
                Call(e.owner, e.method, null);
            }
        }

        static void RunCoroutines(Coroutine.Phase phase)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && (c.owner.m_Destroyed || !c.owner.gameObject.activeInHierarchy)) c.done = true;
                if (c.Ready(phase)) c.Step(phase);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void EndOfFrame()
        {
            foreach (var d in delayedDestroy.ToArray())
            {
                // A delayed Destroy takes effect only at the end of the first frame whose time
                // reaches it, then waits for the queue below like any other Destroy.
                if (d.Key <= Time.time) { delayedDestroy.Remove(d); Object.Destroy(d.Value); }
            }
            while (destroyQueue.Count > 0)
            {
                Object[] batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in batch) if (!o.m_Destroyed) DestroyNow(o);
            }
            SceneManagement.SceneManager.EndOfFrame();
        }

        internal static void DestroyLater(Object obj, float time) { delayedDestroy.Add(new KeyValuePair<float, Object>(time, obj)); }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) Deactivate(go);
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) if (!(c is Transform)) DestroyComponent(c, false);
                if (go.transform.m_Parent != null) go.transform.m_Parent.children.Remove(go.transform);
                roots.Remove(go); objects.Remove(go);
                go.transform.m_Destroyed = true;
                go.m_Destroyed = true;
                return;
            }
            Component comp = obj as Component;
            if (comp is Transform) { DestroyNow(comp.gameObject); return; }
            if (comp != null) { DestroyComponent(comp, true); return; }
            obj.m_Destroyed = true;
        }

        static void DestroyComponent(Component c, bool alone)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (alone && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable", null);
                if (mb.awoken) Call(mb, "OnDestroy", null);
                behaviours.Remove(mb);
                invokes.RemoveAll(e => e.owner == mb);
                foreach (Coroutine co in coroutines) if (co.owner == mb) co.done = true;
            }
            c.m_Destroyed = true;
            ticking.Remove(c);
            if (alone) c.gameObject.components.Remove(c);
        }

        /// <summary>A component was added: on an active object of the scene it wakes at once, as in Unity.</summary>
        internal static void ComponentAdded(Component c)
        {
            if (c.gameObject.isAsset) return;
            if (c is ITicking) ticking.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            behaviours.Add(mb);
            if (c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            if (mb.enabled && mb.gameObject.activeInHierarchy && !mb.m_Destroyed)
            {
                Call(mb, "OnEnable", null);
                if (!mb.started) pendingStart.Add(mb);
            }
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            if (active) Activate(go); else Deactivate(go);
        }

        static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!mb.m_Destroyed && go.activeInHierarchy) Wake(mb);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.m_ActiveSelf) Activate(child.gameObject);
            }
        }

        static void Deactivate(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.awoken && mb.enabled && !mb.m_Destroyed) Call(mb, "OnDisable", null);
                foreach (Coroutine co in coroutines) if (co.owner == mb) co.done = true;
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.m_ActiveSelf) Deactivate(child.gameObject);
            }
        }

        internal static void EnabledChanged(Behaviour b, bool enabled)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || !mb.gameObject.activeInHierarchy || mb.gameObject.isAsset) return;
            if (enabled) Wake(mb);
            else if (mb.awoken) Call(mb, "OnDisable", null);
        }

        /// <summary>Calls a script's method by name, private ones too, the most derived first, as Unity sends its messages.</summary>
        internal static object Call(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
                return null;
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo m;
            if (methodCache.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethod);
                if (m != null) break;
            }
            methodCache[key] = m;
            return m;
        }

        internal static void LogException(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        /// <summary>Finds a GameObject by the '/'-joined names from a root, active ones first. A name NAME[N] picks the
        /// Nth (from 0) of the same-named.</summary>
        public static GameObject FindPath(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            foreach (bool activeOnly in new[] { true, false })
            {
                int n;
                string name = Segment(parts[0], out n);
                var named = Roots().Where(r => r.name == name && (!activeOnly || r.activeInHierarchy)).ToList();
                foreach (GameObject root in n < 0 ? named : named.Skip(n).Take(1))
                {
                    Transform t = root.transform;
                    for (int i = 1; i < parts.Length && t != null; i++)
                    {
                        int k;
                        string child = Segment(parts[i], out k);
                        t = t.children.Where(c => c.name == child && !c.m_Destroyed && (!activeOnly || c.gameObject.activeSelf)).ElementAtOrDefault(Math.Max(k, 0));
                    }
                    if (t != null) return t.gameObject;
                }
            }
            return null;
        }

        /// <summary>A path's name, NAME or NAME[N]; n is N, or -1 without one.</summary>
        static string Segment(string part, out int n)
        {
            int open = part.LastIndexOf('[');
            if (open > 0 && part.EndsWith("]") && int.TryParse(part.Substring(open + 1, part.Length - open - 2), out n)) return part.Substring(0, open);
            n = -1;
            return part;
        }
    }
}
