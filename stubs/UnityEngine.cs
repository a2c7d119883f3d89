// Stand-in for the game engine (UnityEngine, UnityEngine.SceneManagement): its objects, components
// and their messages, frames, scenes, saved prefs and resources, as far as the game's scripts use
// them, so they run in a console program. Player is the host's side: it registers the scene
// builders, loads scenes, steps frames and passes on taps and the back key. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object equals null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = ReferenceEquals(a, null) || a.destroyed;
            bool bGone = ReferenceEquals(b, null) || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)Player.Clone(original, position, rotation);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
            => Player.Clone(original, position, rotation);
        public static void Destroy(Object obj) => Player.Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) => Player.Destroy(obj, t);
        public static void DontDestroyOnLoad(Object target) => Player.Keep(target);
        public static Object FindObjectOfType(Type type) => Player.Find(type);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept, prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Player.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;
        internal bool inScene => !destroyed && !root.prefab;

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (inScene && activeInHierarchy) Player.Wake(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Turning an object off sends no OnDisable to its components, unlike the engine.
            if (value && inScene && activeInHierarchy) Player.WakeTree(this);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                // Disabling sends no OnDisable, unlike the engine.
                if (value && awoken && gameObject.activeInHierarchy) Player.Send(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Returns nothing, unlike the engine's Coroutine; any yielded value other than
        /// WaitForSeconds waits just one frame, so yielded routines and other yield instructions
        /// are not followed.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Player.StartCoroutine(this, routine);
        public static void print(object message) => Console.WriteLine(message);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Positions are translations only: a child's position is its parent's plus its local one.
    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        internal Transform() { }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            Link(newParent);
            position = world;
        }

        internal void Link(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public Vector3 InverseTransformPoint(Vector3 point) => point - position;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    // Holds Euler angles, which is all that the tweens turn.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
        /// <summary>
        /// Max is never returned here, while the engine's float Range can return it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    var v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.x * v.x + v.y * v.y + v.z * v.z <= 1f) return v;
                }
            }
        }
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    // Kept in memory, and written to the host's save file (when it names one) on every change.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static void SetInt(string key, int value) { values[key] = value; Save(); }
        public static void SetFloat(string key, float value) { values[key] = value; Save(); }
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() { values.Clear(); Save(); }

        public static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t"
                + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
            {
                values[parts[0]] = parts[1] == "int"
                    ? int.Parse(parts[2], CultureInfo.InvariantCulture)
                    : (object)float.Parse(parts[2], CultureInfo.InvariantCulture);
            }
        }
    }

    // A name loads the blank placeholder Resources/<name>.prefab beside the program, else null.
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out var prefab)) return prefab;
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab"))) return null;
            return loaded[path] = Player.Prefab(path);
        }
    }

    public sealed class Animator : Behaviour
    {
        public string playing;
        /// <summary>
        /// Only records the state name; the layer and the start time are ignored, and nothing is
        /// animated.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) { playing = stateName; }
    }

    public sealed class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public AudioClip lastOneShot;
        public float volume = 1f;
        public bool mute;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, since clips have no length here; in the engine, it
        /// turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip oneShot) { lastOneShot = oneShot; }
    }

    public enum KeyCode { Escape }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, OSXPlayer }

    public static class Input
    {
        internal static bool escapeUp;
        public static bool GetKeyUp(KeyCode key) => key == KeyCode.Escape && escapeUp;
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static void Quit() { Player.quit = true; }
        /// <summary>
        /// Prints the address instead of opening it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public static class Player
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object obj, double at)> timedDestroys = new List<(Object, double)>();
        static readonly List<Object> doomed = new List<Object>();
        static string pendingScene;

        // Scaled game time and the frame count; the tweens and coroutines run on them.
        internal static double clock;
        internal static int frame;

        public static bool quit;
        public static string sceneName { get; private set; }

        public static void Register(string scene, Action build) { builders[scene] = build; }

        // Clears every object, timer and setting, and opens the saved prefs (in memory only without a file).
        public static void Reset(string saveFile)
        {
            foreach (var go in objects.ToList()) DestroyNow(go);
            routines.Clear();
            timedDestroys.Clear();
            doomed.Clear();
            pendingScene = null;
            sceneName = null;
            quit = false;
            Input.escapeUp = false;
            Time.timeScale = 1f;
            PlayerPrefs.Open(saveFile);
        }

        // A prefab lies outside every scene: it gets no messages and is never found.
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name) { prefab = true };
            objects.Remove(go);
            return go;
        }

        // The loaded scene's own objects, without those kept across loads.
        public static IEnumerable<GameObject> SceneObjects() => objects.Where(go => go.inScene && !go.root.kept).ToList();

        public static void Step(float seconds)
        {
            ApplyScene();
            frame++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;

            bool any = true;
            while (any)
            {
                any = false;
                foreach (var c in Running().Where(c => !c.started).ToList())
                {
                    if (c.destroyed || c.started) continue;
                    c.started = any = true;
                    Send(c, "Start");
                }
            }
            foreach (var c in Running().ToList())
            {
                if (!c.destroyed && c.gameObject.activeInHierarchy && IsEnabled(c)) Send(c, "Update");
            }

            foreach (var r in routines.ToList())
            {
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame < frame && Due(r.resumeAt)) Resume(r);
            }
            DG.Tweening.Tween.Advance();
            foreach (var t in timedDestroys.Where(t => Due(t.at)).ToList())
            {
                timedDestroys.Remove(t);
                DestroyNow(t.obj);
            }
            foreach (var obj in doomed.ToList()) DestroyNow(obj);
            doomed.Clear();
            Input.escapeUp = false;
        }

        // The back key, released during one frame.
        public static void Back(float seconds)
        {
            Input.escapeUp = true;
            Step(seconds);
        }

        public static void Tap(GameObject target, float seconds)
        {
            foreach (var c in target.components.ToList()) Send(c, "OnMouseUp");
            Step(seconds);
        }

        // The components of the scene's and the kept objects that are active.
        static IEnumerable<Component> Live() =>
            objects.Where(go => go.inScene && go.activeInHierarchy).SelectMany(go => go.components);

        static IEnumerable<Component> Running() => Live().Where(c => c.awoken && IsEnabled(c));

        // Whether the clock has reached a time, allowing for the rounding of summed frames.
        internal static bool Due(double at) => clock >= at - 1e-6;

        static bool IsEnabled(Component c) => !(c is Behaviour b) || b.enabled;

        internal static void RequestScene(string name) { pendingScene = name; }

        // Every scene object not kept across loads goes, then the registered builder makes the scene.
        static void ApplyScene()
        {
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            if (!builders.TryGetValue(name, out var build)) throw new InvalidOperationException("No scene named " + name);
            foreach (var go in objects.Where(go => go.inScene && !go.root.kept).ToList()) DestroyNow(go);
            sceneName = name;
            build();
        }

        internal static void Send(Component c, string message)
        {
            var type = c.GetType();
            if (!messages.TryGetValue((type, message), out var method))
            {
                for (var t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, Type.EmptyTypes, null);
                }
                messages[(type, message)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Wake(Component c)
        {
            c.awoken = true;
            Send(c, "Awake");
            if (!c.destroyed && IsEnabled(c)) Send(c, "OnEnable");
        }

        internal static void WakeTree(GameObject go)
        {
            foreach (var c in go.components.ToList())
            {
                if (!c.awoken) Wake(c);
                else if (IsEnabled(c)) Send(c, "OnEnable");
            }
            foreach (var child in go.transform.children.ToList())
            {
                if (child.gameObject.active) WakeTree(child.gameObject);
            }
        }

        // Copies the object with its children and components; fields that pointed into the
        // original now point at the copy's own parts.
        internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var copy = CopyTree(source, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
            {
                for (var t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    // Copies every instance field, private ones too, while the engine copies only
                    // serialized fields.
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(pair.Key);
                        if (value is Object o && map.TryGetValue(o, out var mine)) value = mine;
                        f.SetValue(pair.Value, value);
                    }
                }
            }
            copy.transform.localPosition = position;
            copy.transform.rotation = rotation;
            if (copy.activeInHierarchy) WakeTree(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name + (source.transform.parent == null ? "(Clone)" : "")) { active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var mine = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(mine);
                map[c] = mine;
            }
            foreach (var child in source.transform.children) CopyTree(child.gameObject, map).transform.Link(copy.transform);
            return copy;
        }

        // Objects go at the end of the frame, or once the delay has passed in scaled time.
        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            if (t <= 0f) doomed.Add(obj);
            else timedDestroys.Add((obj, clock + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                go.transform.Link(null);
                foreach (var c in go.components) c.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        internal static void Keep(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            // Keeps the whole root of a child object, while the engine honours the call only for
            // root objects.
            go.root.kept = true;
        }

        internal static Object Find(Type type) => Live().FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Resume(r);
        }

        static void Resume(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.resumeAt = clock + (r.steps.Current is WaitForSeconds w ? w.seconds : 0f);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the start of the next frame, so code after the call still sees the old scene.
        public static void LoadScene(string sceneName) => Player.RequestScene(sceneName);
    }
}
