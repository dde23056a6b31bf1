// Stand-in for Unity's engine (UnityEngine.SceneManagement): a scene is a line of Resources/prefabs.txt that
// names its root prefabs. A load takes effect at the end of the frame: the roots not kept by
// DontDestroyOnLoad are destroyed and the named scene's roots are built.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool IsValid() { return name != null; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static Scene active;
        static string pending;
        static readonly List<KeyValuePair<string, AsyncOperation>> loading = new List<KeyValuePair<string, AsyncOperation>>();

        internal static void Reset() { active = new Scene(); pending = null; loading.Clear(); }

        public static Scene GetActiveScene() { return active; }
        public static int sceneCountInBuildSettings { get { return Prefabs.scenes.Count; } }

        public static void LoadScene(string sceneName) { pending = sceneName; }
        public static void LoadScene(int sceneBuildIndex) { pending = Prefabs.scenes[sceneBuildIndex].Key; }
        /// <summary>
        /// The mode is ignored, so Additive also destroys the current roots, whereas Unity keeps
        /// the loaded scenes and adds the new one beside them.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) { pending = sceneName; }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            loading.Add(new KeyValuePair<string, AsyncOperation>(sceneName, op));
            return op;
        }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(Prefabs.scenes[sceneBuildIndex].Key); }

        internal static void EndOfFrame()
        {
            foreach (var l in loading.ToArray())
            {
                // Loading takes one frame; the scene then waits at 0.9 until it may activate.
                if (l.Value.progress < 0.9f) { l.Value.progress = 0.9f; continue; }
                if (!l.Value.allowSceneActivation) continue;
                loading.Remove(l);
                LoadSceneNow(l.Key);
                l.Value.progress = 1;
                l.Value.isDone = true;
            }
            if (pending != null)
            {
                string name = pending;
                pending = null;
                LoadSceneNow(name);
            }
        }

        internal static void LoadSceneNow(string name)
        {
            foreach (GameObject root in Engine.Roots().ToArray())
            {
                if (!root.dontDestroy) Engine.DestroyNow(root);
            }
            string[] roots = Prefabs.Scene(name);
            if (roots == null) Debug.LogWarning("Scene '" + name + "' has no line in prefabs.txt: it has no roots.");
            int index = Prefabs.scenes.FindIndex(s => s.Key == name);
            active = new Scene { name = name, buildIndex = index };
            foreach (string path in roots ?? new string[0])
            {
                GameObject prefab = Resources.Load<GameObject>(path);
                GameObject go = (GameObject)Object.Instantiate(prefab);
                go.name = prefab.name;
            }
        }
    }
}
