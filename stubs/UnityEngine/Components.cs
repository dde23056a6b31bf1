// Stand-in for Unity's engine (UnityEngine): the scene components that keep plain state. Nothing is drawn or
// played: an Animator keeps its parameters and sends the events of the states that prefabs.txt names, an
// AudioSource keeps its clip, and Input reports no key, touch or axis. Physics is boxes: a collider's bounds
// are its shape's world box, which raycasts hit and whose overlaps send the trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A component that the frame loop advances after Update (a NavMeshAgent walking, say).</summary>
    internal interface ITicking { void Tick(float deltaTime); }

    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime { get; internal set; }
        /// <summary>
        /// The length is always 1 here, while Unity gives the length of the state's clip in
        /// seconds.
        /// </summary>
        public float length { get { return 1f; } }
        public bool IsName(string name) { return state == name; }
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour, ITicking
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        string state = "";
        /// <summary>The events of each state, from prefabs.txt: "TIME:Method[:param]", in time order.</summary>
        internal Dictionary<string, string[]> events;
        string[] playing;
        float playTime;
        int next;
        public float speed { get; set; } = 1;
        public bool applyRootMotion { get; set; }
        /// <summary>
        /// Always 1 in this stub, whatever layers the controller has.
        /// </summary>
        public int layerCount { get { return 1; } }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        /// <summary>A new value starts the state that it leads to ("PARAM:VALUE" in prefabs.txt).</summary>
        public void SetInteger(string name, int value)
        {
            object old;
            bool changed = !parameters.TryGetValue(name, out old) || (int)old != value;
            parameters[name] = value;
            if (changed) Enter(name + ":" + value);
        }
        public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }
        /// <summary>
        /// The trigger stays set until ResetTrigger and starts no state, while Unity's Animator
        /// consumes a trigger when a transition takes it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters.Remove(name); }
        /// <summary>Starts the named state ("STATE" in prefabs.txt), with its events.</summary>
        public void Play(string stateName) { state = stateName; Enter(stateName); }
        public void Play(string stateName, int layer) { Play(stateName); }
        /// <summary>
        /// The layer and normalizedTime are ignored, so the state's events always start from time
        /// 0.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) { Play(stateName); }
        /// <summary>
        /// Only the state name changes, at once, and none of the state's events start, unlike Play,
        /// while Unity blends into the state over transitionDuration and plays it.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
        /// <summary>
        /// The normalized time is always 1, so the state reads as finished at once, while Unity
        /// reports how far the state has played.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state, normalizedTime = 1f }; }

        /// <summary>Leaving a state drops the events it has not sent yet.</summary>
        void Enter(string key)
        {
            playing = null;
            if (events != null) events.TryGetValue(key, out playing);
            playTime = 0;
            next = 0;
        }

        /// <summary>Sends each event of the playing state when its time comes, as SendMessage does.</summary>
        void ITicking.Tick(float deltaTime)
        {
            if (playing == null || !isActiveAndEnabled) return;
            playTime += deltaTime * speed;
            while (playing != null && next < playing.Length)
            {
                string[] e = playing[next].Split(':');
                if (float.Parse(e[0], System.Globalization.CultureInfo.InvariantCulture) > playTime) return;
                next++;
                gameObject.SendMessage(e[1], e.Length > 2 ? e[2] : null);
            }
        }
    }

    public class AnimationState { public float speed = 1; public float time; public float length = 1; }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public bool Play() { isPlaying = true; return true; }
        public bool Play(string animation) { isPlaying = true; return true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// A new state comes back on every read, so a speed or time set on it is lost, while Unity
        /// returns the same state each time.
        /// </summary>
        public AnimationState this[string name] { get { return new AnimationState(); } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float minDistance { get; set; } = 1;
        public float maxDistance { get; set; } = 500;
        public float spatialBlend { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = clip != null; }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }
    public class AudioListener : Behaviour { public static float volume { get; set; } = 1; }

    public struct Bounds
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; }
        public Vector3 extents { get { return size / 2; } }
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

        internal bool Overlaps(Bounds b)
        {
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(center[i] - b.center[i]) > extents[i] + b.extents[i]) return false;
            }
            return true;
        }

        /// <summary>How far along the ray it enters the box; false when it misses, or starts inside.</summary>
        internal bool Entry(Ray ray, out float distance)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i], lo = center[i] - extents[i], hi = center[i] + extents[i];
                if (d == 0)
                {
                    if (o < lo || o > hi) far = float.NegativeInfinity;
                    continue;
                }
                near = Mathf.Max(near, Mathf.Min((lo - o) / d, (hi - o) / d));
                far = Mathf.Min(far, Mathf.Max((lo - o) / d, (hi - o) / d));
            }
            distance = near;
            return near > 0 && near <= far;
        }
    }

    public struct Ray
    {
        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Camera : Behaviour
    {
        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                // Any Camera on a MainCamera-tagged object is taken, enabled or not, while Unity
                // returns only an enabled one.
                GameObject go = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault(g => g.GetComponent<Camera>() != null);
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
        public float fieldOfView { get; set; } = 60;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5;
        public int cullingMask { get; set; } = -1;
        public float depth { get; set; }
        public Color backgroundColor { get; set; }
        public RenderTexture targetTexture { get; set; }
        public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
        /// <summary>A plain perspective projection of the point, as the camera sees it.</summary>
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float half = Mathf.Max(0.01f, local.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2));
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3(0.5f + local.x / (half * aspect) / 2, 0.5f + local.y / half / 2, local.z);
        }
        /// <summary>
        /// The point is the camera's position offset in its own axes by the screen fraction and
        /// p.z, with no field of view or perspective, while Unity unprojects through the camera's
        /// projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) { return transform.position + transform.rotation * new Vector3(p.x / Screen.width - 0.5f, p.y / Screen.height - 0.5f, p.z); }
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1)) - transform.position); }
        public void Render() { }
    }

    public class Renderer : Component
    {
        Material m_Material;
        public bool enabled { get; set; } = true;
        /// <summary>Nothing is drawn; an enabled renderer of an active object counts as seen.</summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        /// <summary>
        /// The getter and sharedMaterial give the same object, while Unity's material getter gives
        /// the renderer its own copy of the shared material.
        /// </summary>
        public Material material { get { return m_Material ?? (m_Material = new Material()); } set { m_Material = value; } }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        /// <summary>
        /// Only one material is kept, so setting several keeps just the first, while Unity keeps
        /// them all.
        /// </summary>
        public Material[] materials { get { return new[] { material }; } set { material = value.FirstOrDefault(); } }
        public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
        /// <summary>
        /// A unit box at the position whatever the mesh, while Unity gives the world box of what
        /// the renderer draws.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
        public int sortingOrder { get; set; }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh { get; set; } }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
    }
    public class LineRenderer : Renderer { }
    public class TrailRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
        public float characterSize { get; set; } = 1;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isStopped { get { return !isPlaying; } }
        public float duration { get; set; } = 1;
        public bool loop { get; set; }
        public float startSize { get; set; } = 1;
        public void Play() { isPlaying = true; }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Stop(bool withChildren) { isPlaying = false; }
        /// <summary>
        /// Pausing makes isStopped true here, while Unity keeps a paused system not stopped and
        /// reports it through isPaused.
        /// </summary>
        public void Pause() { isPlaying = false; }
        public void Clear() { }
        public void Simulate(float t) { }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// <summary>The world box around the shape, after the transform's position, rotation and scale.</summary>
        public Bounds bounds { get { return WorldBounds(); } }
        internal virtual Bounds WorldBounds() { return new Bounds(transform.position, Vector3.zero); }
        internal Vector3 Scale { get { Vector3 s = transform.lossyScale; return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); } }
    }
    public class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        public Vector3 center { get; set; }
        public int direction { get; set; } = 1;
        internal override Bounds WorldBounds()
        {
            Vector3 s = Scale, axis = Vector3.zero;
            axis[direction] = 1;
            float r = radius * Mathf.Max(s[(direction + 1) % 3], s[(direction + 2) % 3]);
            Vector3 a = transform.rotation * axis * Mathf.Max(0, height * s[direction] / 2 - r);
            return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(a.x) + r, Mathf.Abs(a.y) + r, Mathf.Abs(a.z) + r) * 2);
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }
        internal override Bounds WorldBounds()
        {
            Vector3 extents = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                Vector3 edge = Vector3.zero;
                edge[i] = size[i] * Scale[i] / 2;
                edge = transform.rotation * edge;
                extents += new Vector3(Mathf.Abs(edge.x), Mathf.Abs(edge.y), Mathf.Abs(edge.z));
            }
            return new Bounds(transform.TransformPoint(center), extents * 2);
        }
    }
    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public Vector3 center { get; set; }
        internal override Bounds WorldBounds()
        {
            Vector3 s = Scale;
            return new Bounds(transform.TransformPoint(center), Vector3.one * radius * Mathf.Max(s.x, Mathf.Max(s.y, s.z)) * 2);
        }
    }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1;
        public RigidbodyConstraints constraints { get; set; }
        public bool freezeRotation { get; set; }
        /// <summary>
        /// The force changes nothing, and velocity and gravity never move the body, while Unity's
        /// physics applies them.
        /// </summary>
        public void AddForce(Vector3 force) { }
    }

    public static class Physics
    {
        static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

        /// <summary>The nearest collider whose layer the mask holds, that the ray enters within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            foreach (Collider c in Colliders())
            {
                float d;
                // The ray meets each collider's world box, so a ray that passes beside a sphere or
                // capsule but through the corner of its box still hits, while Unity tests the
                // shape itself.
                if ((layerMask & 1 << c.gameObject.layer) != 0 && c.bounds.Entry(ray, out d) && d <= maxDistance && (hitInfo.collider == null || d < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
                }
            }
            return hitInfo.collider != null;
        }
        /// <summary>Every layer but Ignore Raycast (2).</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, ~(1 << 2)); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit hit; return Raycast(new Ray(origin, direction), out hit, maxDistance); }
        public static void IgnoreCollision(Collider collider1, Collider collider2) { }
        /// <summary>
        /// Has no effect here; the colliders still send each other trigger messages.
        /// </summary>
        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore) { }

        /// <summary>
        /// The physics step of a frame: each pair of colliders that overlap, one a trigger and one moved by a Rigidbody
        /// (on its object or above), sends both objects OnTriggerEnter, then OnTriggerStay each step, and OnTriggerExit
        /// once they part. A collider disabled or destroyed while inside sends no exit, as in Unity.
        /// </summary>
        internal static void SendTriggers()
        {
            List<Collider> all = Colliders();
            Bounds[] boxes = all.Select(c => c.bounds).ToArray();
            Rigidbody[] bodies = all.Select(c => c.GetComponentInParent<Rigidbody>()).ToArray();
            var now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    if (!(all[i].isTrigger || all[j].isTrigger) || bodies[i] == bodies[j] || !boxes[i].Overlaps(boxes[j])) continue;
                    var pair = Tuple.Create(all[i], all[j]);
                    now.Add(pair);
                    Send(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
                }
            }
            foreach (var pair in touching)
            {
                if (!now.Contains(pair) && all.Contains(pair.Item1) && all.Contains(pair.Item2)) Send(pair, "OnTriggerExit");
            }
            touching = now;
        }

        static void Send(Tuple<Collider, Collider> pair, string message)
        {
            pair.Item1.gameObject.SendMessage(message, pair.Item2);
            pair.Item2.gameObject.SendMessage(message, pair.Item1);
        }

        static List<Collider> Colliders()
        {
            return Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.Live.OfType<Collider>()).Where(c => c.enabled).ToList();
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, A = 97, D = 100, S = 115, W = 119, Mouse0 = 323 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static float GetAxis(string axisName) { return 0; }
        public static float GetAxisRaw(string axisName) { return 0; }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool anyKey { get { return false; } }
        public static bool anyKeyDown { get { return false; } }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException("index"); }
        public static bool multiTouchEnabled { get; set; }
    }
}

namespace UnityEngine.AI
{
    public enum ObstacleAvoidanceType { NoObstacleAvoidance, LowQualityObstacleAvoidance, MedQualityObstacleAvoidance, GoodQualityObstacleAvoidance, HighQualityObstacleAvoidance }

    /// <summary>Walks straight to its destination at its speed, each frame.</summary>
    public class NavMeshAgent : Behaviour, ITicking
    {
        Vector3 m_Destination;
        bool m_HasPath;
        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120;
        public float acceleration { get; set; } = 8;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        public float baseOffset { get; set; }
        public bool autoBraking { get; set; } = true;
        public bool autoRepath { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public bool updatePosition { get; set; } = true;
        public int avoidancePriority { get; set; } = 50;
        public int areaMask { get; set; } = -1;
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public bool isStopped { get; set; }
        public bool isOnNavMesh { get { return enabled && gameObject.activeInHierarchy; } }
        public bool pathPending { get { return false; } }
        public bool hasPath { get { return m_HasPath; } }
        public Vector3 velocity { get; set; }
        public Vector3 destination { get { return m_Destination; } set { SetDestination(value); } }
        public float remainingDistance { get { return m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0; } }
        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            m_HasPath = true;
            return true;
        }
        public void ResetPath() { m_HasPath = false; velocity = Vector3.zero; }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; m_HasPath = false; return true; }
        public void Move(Vector3 offset) { transform.position += offset; }

        void ITicking.Tick(float deltaTime)
        {
            // Velocity is always either zero or dir * speed, with no acceleration, and the
            // rotation turns to face dir at once, while Unity's agent accelerates, turns at
            // angularSpeed and follows a path around obstacles.
            if (!enabled || !gameObject.activeInHierarchy || isStopped || !m_HasPath) { velocity = Vector3.zero; return; }
            Vector3 pos = transform.position;
            Vector3 to = m_Destination - pos;
            float left = to.magnitude - stoppingDistance;
            if (left <= 0.001f) { velocity = Vector3.zero; m_HasPath = false; return; }
            float step = Mathf.Min(speed * deltaTime, left);
            Vector3 dir = to / to.magnitude;
            if (updatePosition) transform.position = pos + dir * step;
            if (updateRotation && (dir.x != 0 || dir.z != 0)) transform.rotation = Quaternion.LookRotation(new Vector3(dir.x, 0, dir.z));
            velocity = dir * speed;
        }
    }

    public struct NavMeshHit { public Vector3 position { get; set; } public bool hit { get; set; } }

    public static class NavMesh
    {
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            // Always hits at the source position itself, whatever maxDistance and areaMask are,
            // while Unity gives the nearest point on the NavMesh within maxDistance, or false when
            // there is none.
            hit = new NavMeshHit { position = sourcePosition, hit = true };
            return true;
        }
    }
}
