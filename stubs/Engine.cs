// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, MonoBehaviour,
// Transform, RectTransform, Resources) and the host side that drives it (EngineHost). It sends the lifecycle
// messages by name, fills serialized fields, runs coroutines on scaled time, loads scenes from registered
// builders and builds prefabs from Resources/<path>.json. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Only the bool conversion treats a destroyed object as gone; without an == overload, obj
        /// == null stays false after Destroy, unlike Unity.
        /// </summary>
        public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

        /// <summary>
        /// Only a Prefab can be cloned; a GameObject or component throws InvalidCastException here,
        /// while Unity's Instantiate copies any object.
        /// </summary>
        public static Object Instantiate(Object original) { return ((Prefab)original).Build(); }

        /// <summary>
        /// Destruction is immediate and sends no OnDestroy, while Unity waits until after the
        /// current update loop and calls OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                (c as MonoBehaviour)?.SetLive(false);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            go.destroyed = true;
            go.Refresh();
            go.transform.Siblings.Remove(go.transform);
            foreach (Transform t in go.transform.Tree()) foreach (Component c in t.gameObject.components) c.gameObject.destroyed = c.destroyed = true;
        }

        /// <summary>
        /// A child object keeps its whole root alive here, whereas Unity applies DontDestroyOnLoad
        /// only to root objects and warns otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = ((target as GameObject) ?? ((Component)target).gameObject).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a plain Transform to
            // objects created in code.
            components.Add(new RectTransform { gameObject = this, name = name });
            EngineHost.roots.Add(transform);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        internal bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            Refresh();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            EngineHost.Fill(c);
            Refresh();
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        /// <summary>
        /// Asking for GameObject returns the object itself; Unity rejects GetComponent for types
        /// that are not components or interfaces.
        /// </summary>
        internal object GetComponent(Type type) { return type.IsInstanceOfType(this) ? this : components.Find(type.IsInstanceOfType); }

        internal void Refresh()
        {
            bool on = activeInHierarchy;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.SetLive(on);
            foreach (Transform child in transform.children.ToList()) child.gameObject.Refresh();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// position and localPosition are separate fields that nothing links, unlike Unity, where
        /// each follows from the other.
        /// </summary>
        public Vector3 position;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Transform parent { get; private set; }
        internal IEnumerable<Transform> Tree() { return new[] { this }.Concat(children.ToList().SelectMany(c => c.Tree())); }
        internal List<Transform> Siblings { get { return parent == null ? EngineHost.roots : parent.children; } }

        public void SetParent(Transform p)
        {
            Siblings.Remove(this);
            parent = p;
            Siblings.Add(this);
            gameObject.Refresh();
        }

        public void SetAsLastSibling()
        {
            Siblings.Remove(this);
            Siblings.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal string name;
        internal float wait;
        internal int frame;
    }

    public class MonoBehaviour : Component
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal bool awoken, live, started;

        internal void SetLive(bool on)
        {
            if (on == live || destroyed) return;
            live = on;
            if (!on)
            {
                coroutines.Clear();
                EngineHost.Send(this, "OnDisable");
                return;
            }
            if (!awoken)
            {
                awoken = true;
                EngineHost.Send(this, "Awake");
            }
            if (live) EngineHost.Send(this, "OnEnable");
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Run(new Coroutine { routine = routine }); }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Run(new Coroutine { routine = (IEnumerator)m.Invoke(this, null), name = methodName });
        }

        public void StopCoroutine(string methodName) { coroutines.RemoveAll(c => c.name == methodName); }

        private Coroutine Run(Coroutine co)
        {
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        private void Advance(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Console.Error.WriteLine(e); more = false; }
            if (!more)
            {
                coroutines.Remove(co);
                return;
            }
            WaitForSeconds w = co.routine.Current as WaitForSeconds;
            // Only WaitForSeconds delays here; any other yielded value, a nested coroutine or
            // AsyncOperation included, resumes next frame, while Unity waits for those to finish.
            co.wait = w == null ? 0 : w.seconds;
            co.frame = EngineHost.frame;
        }

        internal void StepCoroutines()
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (!coroutines.Contains(co) || co.frame == EngineHost.frame) continue;
                co.wait -= Time.deltaTime;
                if (co.wait <= 0) Advance(co);
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string scene;
        /// <summary>
        /// progress stays at 0.9 and never reaches 1, unlike Unity, where it climbs while the scene
        /// loads.
        /// </summary>
        public float progress = 0.9f;
        public bool allowSceneActivation = true;
    }

    internal class Prefab : Object
    {
        internal JObject data;

        internal GameObject Build()
        {
            List<KeyValuePair<GameObject, JObject>> made = new List<KeyValuePair<GameObject, JObject>>();
            GameObject root = Make(data, null, made);
            foreach (KeyValuePair<GameObject, JObject> m in made)
            {
                foreach (KeyValuePair<string, JToken> comp in (JObject)m.Value["components"] ?? new JObject())
                {
                    Component c = m.Key.components.Find(x => x.GetType().Name == comp.Key);
                    foreach (KeyValuePair<string, JToken> f in (JObject)comp.Value)
                    {
                        FieldInfo field = c.GetType().GetField(f.Key);
                        bool reference = typeof(Object).IsAssignableFrom(field.FieldType);
                        GameObject target = !reference ? null : (string)f.Value == "" ? root : made.Find(x => x.Key.name == (string)f.Value).Key;
                        field.SetValue(c, reference ? target.GetComponent(field.FieldType) : f.Value.ToObject(field.FieldType));
                    }
                }
            }
            root.SetActive(true);
            return root;
        }

        private static GameObject Make(JObject j, Transform parent, List<KeyValuePair<GameObject, JObject>> made)
        {
            GameObject go = new GameObject((string)j["name"]);
            if (parent == null) go.SetActive(false);
            else go.transform.SetParent(parent);
            made.Add(new KeyValuePair<GameObject, JObject>(go, j));
            Assembly stubs = typeof(Object).Assembly;
            foreach (KeyValuePair<string, JToken> comp in (JObject)j["components"] ?? new JObject())
            {
                go.AddComponent(AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => a == stubs || a.GetReferencedAssemblies().Any(n => n.Name == stubs.GetName().Name))
                    .SelectMany(a => a.GetTypes()).First(t => t.Name == comp.Key && typeof(Component).IsAssignableFrom(t)));
            }
            foreach (JObject child in (JArray)j["children"] ?? new JArray()) Make(child, go.transform, made);
            return go;
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? new Prefab { name = path, data = JObject.Parse(File.ReadAllText(file)) } : null;
        }
    }

    /// <summary>The host's side of the engine: scene builders, the frame step, held keys and focus.</summary>
    public static class EngineHost
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), previous = new HashSet<KeyCode>();
        internal static int frame;
        private static float fixedTime;

        /// <summary>Destroys every object and forgets all engine state, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (Transform root in roots.ToList()) Object.Destroy(root.gameObject);
            Scenes.Clear();
            operations.Clear();
            held.Clear();
            previous.Clear();
            fixedTime = 0;
            Time.timeScale = 1;
            Screen.fullScreen = false;
            Screen.currentResolution = new Resolution();
            Application.platform = Application.HostPlatform();
            Application.loadedLevelName = string.Empty;
            I2.Loc.LocalizationManager.Reset();
        }

        /// <summary>Runs one frame of the given real length with these keys held.</summary>
        public static void Step(float seconds, params KeyCode[] keys)
        {
            frame++;
            previous = held;
            held = new HashSet<KeyCode>(keys);
            Time.deltaTime = seconds * Time.timeScale;
            foreach (AsyncOperation op in operations.ToList())
            {
                if (op.allowSceneActivation)
                {
                    operations.Remove(op);
                    LoadScene(op.scene);
                }
            }
            foreach (MonoBehaviour b in Active<MonoBehaviour>())
            {
                if (b.live && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime) Each("FixedUpdate");
            // No LateUpdate message is sent, which Unity sends after every Update.
            Each("Update");
            foreach (MonoBehaviour b in Active<MonoBehaviour>()) if (b.live) b.StepCoroutines();
        }

        /// <summary>Destroys every root not kept by DontDestroyOnLoad, builds the scene and tells every object.</summary>
        public static void LoadScene(string scene)
        {
            // The scene is swapped at once, while Unity's LoadScene finishes on the next frame.
            foreach (Transform root in roots.ToList()) if (!root.gameObject.kept) Object.Destroy(root.gameObject);
            Application.loadedLevelName = scene;
            Action build;
            if (Scenes.TryGetValue(scene, out build)) build();
            // OnLevelWasLoaded always gets 0 here rather than the loaded scene's build index as in
            // Unity.
            Each("OnLevelWasLoaded", 0);
        }

        public static void Focus(bool focus) { Each("OnApplicationFocus", focus); }

        /// <summary>The components of type T on every active object, in hierarchy order.</summary>
        public static List<T> Active<T>()
        {
            return roots.ToList().SelectMany(r => r.Tree()).Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToList();
        }

        private static void Each(string message, params object[] args)
        {
            foreach (MonoBehaviour b in Active<MonoBehaviour>()) if (b.live && b.started) Send(b, message, args);
        }

        internal static void Send(object target, string message, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        /// <summary>Like Unity's serializer: null public fields of [Serializable] classes and lists get new instances.</summary>
        internal static void Fill(object o)
        {
            foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type t = f.FieldType;
                bool list = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
                if (!list && !(t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly)) continue;
                object value = f.GetValue(o);
                if (value == null)
                {
                    value = t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : RuntimeHelpers.GetUninitializedObject(t);
                    f.SetValue(o, value);
                }
                if (!list) Fill(value);
            }
        }
    }
}
