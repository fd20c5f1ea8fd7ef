// Stand-in for the Unity engine: the player loop that a host drives. It launches the game with a
// build list of scene builders, runs frames, and passes on taps, keys and app pauses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
        internal static bool tapped, nextTap;
        internal static int pendingLevel = -1;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(int, int)> touching = new HashSet<(int, int)>();
        static bool building;
        static int frame;

        /// <summary>True once the game has called Application.Quit.</summary>
        public static bool quit { get; internal set; }

        /// <summary>
        /// Starts the game as a new process would: every object and the game's static state are
        /// gone (PlayerPrefs stay), and scene 0 of the build list is loaded.
        /// </summary>
        public static void Launch(params (string name, Action build)[] buildList)
        {
            foreach (GameObject go in objects.ToList())
                if (!go.destroyed) Object.Destroy(go);
            foreach (Assembly game in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetReferencedAssemblies().Any(n => n.Name == "UnityEngine")))
                foreach (Type type in game.GetTypes().Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.ContainsGenericParameters))
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            routines.Clear();
            touching.Clear();
            keys.Clear();
            nextKeys.Clear();
            tapped = nextTap = quit = false;
            Time.timeScale = 1;
            scenes = buildList.ToList();
            pendingLevel = 0;
            Load();
        }

        public static void Tap() { nextTap = true; }
        public static void Press(KeyCode key) { nextKeys.Add(key); }

        /// <summary>The app goes to the background (true) or comes back (false).</summary>
        public static void ApplicationPause(bool status)
        {
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) Send(b, "OnApplicationPause", status);
        }

        /// <summary>One frame: Updates, OnGUI, coroutines, the trigger check, then a pending scene load; true if it loaded one.</summary>
        public static bool Frame(float seconds)
        {
            frame++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            (keys, nextKeys) = (nextKeys, keys);
            nextKeys.Clear();
            tapped = nextTap;
            nextTap = false;

            List<MonoBehaviour> live = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled && b.enabledFrame < frame).ToList();
            foreach (MonoBehaviour b in live)
                if (!b.started && Running(b)) { b.started = true; Send(b, "Start"); }
            foreach (string message in new[] { "Update", "OnGUI" })
                foreach (MonoBehaviour b in live)
                    if (Running(b)) Send(b, message);

            foreach (Routine r in routines.ToList())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame < frame && (r.wait -= Time.deltaTime) <= 0.0001f) Advance(r);
            }

            CheckTriggers();
            if (pendingLevel < 0) return false;
            Load();
            return true;
        }

        static bool Running(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Advance(new Routine { owner = owner, body = body });
        }

        static void Advance(Routine r)
        {
            routines.Remove(r);
            if (!r.body.MoveNext()) return;
            r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
            r.frame = frame;
            routines.Add(r);
        }

        /// <summary>Sends OnTriggerEnter2D to both objects of each pair of colliders that start to overlap.</summary>
        static void CheckTriggers()
        {
            // Any overlapping pair raises OnTriggerEnter2D here; Unity needs a trigger collider
            // and a Rigidbody2D, and also sends OnTriggerStay2D and OnTriggerExit2D, which this
            // stub never does.
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
            var now = new HashSet<(int, int)>();
            var entered = new List<(Collider2D, Collider2D)>();
            foreach (Collider2D a in colliders)
                foreach (Collider2D b in colliders)
                    if (a.id < b.id && a.Overlaps(b) && now.Add((a.id, b.id)) && !touching.Contains((a.id, b.id)))
                        entered.Add((a, b));
            touching = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                Trigger(a.gameObject, b);
                Trigger(b.gameObject, a);
            }
        }

        static void Trigger(GameObject go, Collider2D other)
        {
            if (go.activeInHierarchy)
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnTriggerEnter2D", other);
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, builds the scene, then wakes it in creation order.</summary>
        static void Load()
        {
            int index = pendingLevel;
            pendingLevel = -1;
            foreach (GameObject go in objects.ToList())
                if (!go.destroyed && go.transform.parent == null && !go.keep) Object.Destroy(go);
            Application.loadedLevel = index;
            int first = objects.Count;
            building = true;
            scenes[index].build();
            building = false;
            foreach (GameObject go in objects.Skip(first).ToList()) Refresh(go);
        }

        /// <summary>Awake (once) and OnEnable for the components whose object has become active in the hierarchy.</summary>
        internal static void Refresh(GameObject go)
        {
            if (building) return;
            bool active = go.activeInHierarchy;
            // An object going inactive only has on cleared here, whereas Unity sends OnDisable.
            foreach (Component c in go.components.ToList())
            {
                if (active && !c.on)
                {
                    c.on = true;
                    c.enabledFrame = frame;
                    if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
                    Send(c, "OnEnable");
                }
                else if (!active) c.on = false;
            }
            foreach (Transform child in go.transform.children.ToList()) Refresh(child.gameObject);
        }

        /// <summary>Calls a message by name, public or private, if the component's class has it.</summary>
        internal static void Send(Component c, string name, params object[] args)
        {
            if (!messages.TryGetValue((c.GetType(), name), out MethodInfo m))
                messages[(c.GetType(), name)] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && !c.destroyed) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        internal static void Destroy(Object obj)
        {
            // Destruction happens at once and sends no OnDisable or OnDestroy, unlike Unity, which
            // delays it until after the current Update loop and sends both.
            if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            var go = (GameObject)obj;
            foreach (Transform child in go.transform.children.ToList()) Destroy(child.gameObject);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            go.transform.parent = null;
            objects.Remove(go);
        }

        /// <summary>
        /// Copies an object with its children and components, field values included; references
        /// inside the copied hierarchy point at the copies. The copy is active.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = Copy(original, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            object value = f.GetValue(from);
                            if (value is Array array)
                            {
                                var copied = (Array)array.Clone();
                                for (int i = 0; i < copied.Length; i++) copied.SetValue(Mapped(copied.GetValue(i), map), i);
                                value = copied;
                            }
                            f.SetValue(pair.Value, Mapped(value, map));
                        }
            building = wasBuilding;
            // The copy is activated even when the original was an inactive template, unlike
            // Unity's Instantiate, whose copy keeps the original's active state.
            copy.SetActive(true);
            return copy;
        }

        static object Mapped(object value, Dictionary<Object, Object> map)
        {
            return value is Object o && map.TryGetValue(o, out Object copy) ? copy : value;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.position = source.transform.position;
            go.transform.eulerAngles = source.transform.eulerAngles;
            go.transform.localScale = source.transform.localScale;
            go.transform.parent = parent;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, go.transform, map);
            return go;
        }
    }
}
