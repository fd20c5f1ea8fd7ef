// Stand-in for the Unity engine: values, components, settings and device calls that the game's
// scripts use. A device's output (sound, vibration, an opened URL, a log) is one line on stdout.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        /// <summary>
        /// This stub prints only x and y. Unity's Vector3 string also includes z.
        /// </summary>
        public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0})", x, y); }
    }

    /// <summary>Holds the Euler angles it stands for; the game only sets identity.</summary>
    public struct Quaternion
    {
        internal Vector3 euler;
        internal Quaternion(Vector3 euler) { this.euler = euler; }
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { Console.WriteLine("AudioSource.Play " + clip.name); }
    }

    /// <summary>Bool parameters only.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color;
        public bool enabled = true;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize;
        public float aspect;
        public static Camera main { get { return Array.Find(FindObjectsOfType<Camera>(), c => c.gameObject.tag == "MainCamera"); } }
    }

    /// <summary>A box of the given size around its transform's position, scaled by localScale.</summary>
    public class Collider2D : Behaviour
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 p = transform.position, q = other.transform.position;
            return Math.Abs(p.x - q.x) * 2 < Math.Abs(size.x * transform.localScale.x) + Math.Abs(other.size.x * other.transform.localScale.x)
                && Math.Abs(p.y - q.y) * 2 < Math.Abs(size.y * transform.localScale.y) + Math.Abs(other.size.y * other.transform.localScale.y);
        }
    }

    /// <summary>Ints by key, in memory for the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        public static void DeleteAll() { ints.Clear(); }
        /// <summary>
        /// This stub has an empty body. In Unity, Save writes the prefs to disk.
        /// </summary>
        public static void Save() { }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get { return EngineHost.scenes[loadedLevel].name; } }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) { EngineHost.pendingLevel = index; }
        public static void LoadLevel(string name) { LoadLevel(EngineHost.scenes.FindIndex(s => s.name == name)); }
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
        public static void Quit() { EngineHost.quit = true; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public enum KeyCode { Escape = 27 }

    public enum TextAnchor { UpperCenter = 1 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return EngineHost.keys.Contains(key); }
        /// <summary>
        /// In this stub only button 0 can report a press, from the host's tap. Unity reports each
        /// mouse button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && EngineHost.tapped; }
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("Handheld.Vibrate"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>Waits in scaled time, so it waits while timeScale is 0.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>A host tap lands on the game: UI buttons are clicked by calling their handler.</summary>
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        /// <summary>
        /// This stub always returns false. Unity reports whether the pointer is over a UI object.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId) { return false; }
    }
}
