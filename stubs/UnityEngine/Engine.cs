// Stand-in for the Unity engine's core (UnityEngine): only what the game's scripts call, plus the host's frame.
// No physics, no rendering, no transform parents.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color white => new Color(1, 1, 1);
        public override string ToString() => FormattableString.Invariant($"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})");
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public static class Time
    {
        /// <summary>
        /// In this stub the value is fixed at 0.02 s, unlike Unity, where deltaTime is the time the
        /// last frame took; here 50 frames always make one second.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
    }

    public enum KeyCode { E }

    public static class Input
    {
        /// <summary>
        /// Here acceleration is a writable field so that the host can tilt the device; in Unity it
        /// is read-only.
        /// </summary>
        public static Vector3 acceleration;                       // set by the host
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(); // set by the host
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }
    public enum RuntimePlatform { LinuxPlayer, OSXPlayer, IPhonePlayer }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool CanStreamedLevelBeLoaded(int index) => index >= 0 && index < SceneManager.scenes.Length;
        public static bool CanStreamedLevelBeLoaded(string name) => SceneManager.scenes.Contains(name);
    }

    // Saved in a file in the working directory, so that they last from one run to the next.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> prefs = File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();
        /// <summary>
        /// In this stub each set writes the file at once, whereas Unity keeps changes in memory
        /// until PlayerPrefs.Save is called or the application quits.
        /// </summary>
        static void Set(string key, string value) { prefs[key] = value; Save(); }
        static void Save() => File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) ? int.Parse(v) : 0;
        public static float GetFloat(string key) => prefs.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static void DeleteAll() { prefs.Clear(); Save(); }
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only the flag is set here; in Unity, SetActive also calls OnEnable or OnDisable on the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);

        // Calls the method, public or not, on each script of the object.
        public void SendMessage(string method, object value = null)
        {
            bool received = false;
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                received |= mb.Call(method, value);
            if (!received) Debug.LogError("SendMessage " + method + " has no receiver!");
        }
        public override string ToString() => name;
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public override string ToString() => name;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs to its first yield at once, then one step a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            // In this stub every yield waits exactly one frame whatever is yielded, unlike Unity,
            // which honours yield instructions such as WaitForSeconds; this method also returns
            // nothing, where Unity returns a Coroutine.
            if (routine.MoveNext()) Engine.coroutines.Add(routine);
        }

        internal bool Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return m != null;
        }
    }

    // Each frame runs one fixed step, so a coroutine's yield waits for the next one.
    public class WaitForFixedUpdate { }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localEulerAngles;
        /// <summary>
        /// This moves along the world axes; Unity's Translate(x, y, z) moves in the object's own
        /// space by default.
        /// </summary>
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);

        // Turns +z to face the point: x is the pitch, y the heading.
        public void LookAt(Vector3 point)
        {
            var d = point - position;
            if (d.x == 0 && d.y == 0 && d.z == 0) return;
            const float deg = 180f / MathF.PI;
            localEulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * deg, MathF.Atan2(d.x, d.z) * deg, 0);
        }
    }

    public class Rigidbody : Component { public bool isKinematic; }
    public class Collider : Component { }
    public class Animator : Behaviour { }
    public class AudioSource : Behaviour { public float pitch = 1; }

    // The host's side of the engine: the loaded scene's objects and the frame.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        // Applies a pending scene load; then Start once, FixedUpdate and Update over the active objects'
        // enabled scripts; then one step of each coroutine.
        public static void Frame()
        {
            SceneManager.ApplyLoad();
            Each("Start", mb => !mb.started && (mb.started = true));
            Each("FixedUpdate", mb => true);
            Each("Update", mb => true);
            foreach (var c in coroutines.ToList())
                if (!c.MoveNext()) coroutines.Remove(c);
        }

        static void Each(string method, Func<MonoBehaviour, bool> when)
        {
            foreach (var mb in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                if (mb.gameObject.activeSelf && mb.enabled && when(mb)) mb.Call(method);
        }
    }
}
