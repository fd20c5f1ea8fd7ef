// Stand-in for the Unity engine: its object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform), with only the members that the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null and converts to false.
        static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Gone(o); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return id; }

        /// <summary>
        /// This stub casts to GameObject, so passing a component throws. Unity instead clones the
        /// component's GameObject and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original) { return EngineHost.Clone((GameObject)original); }
        public static void Destroy(Object obj) { EngineHost.Destroy(obj); }
        public static void DontDestroyOnLoad(Object target) { ((target as Component)?.gameObject ?? (GameObject)target).keep = true; }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return EngineHost.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public static class Resources
    {
        /// <summary>Components of every object in the scene, active or not.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Component
        {
            return EngineHost.objects.SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool keep;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            EngineHost.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            activeSelf = value;
            EngineHost.Refresh(this);
        }

        public T GetComponent<T>() where T : Component { return (T)components.FirstOrDefault(c => c is T); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            EngineHost.Refresh(this);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started, on;
        internal int enabledFrame;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// This stub returns nothing. Unity's StartCoroutine returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { EngineHost.StartCoroutine(this, routine); }
    }

    /// <summary>World positions only: a parent does not carry its children along.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Quaternion rotation { get { return new Quaternion(eulerAngles); } set { eulerAngles = value.euler; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }
}
