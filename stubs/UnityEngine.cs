// Stand-in for the Unity engine: the members the game calls, and the engine's part of running scripts (Engine).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject go = Engine.Clone(original, null);
            go.transform.position = position;
            go.transform.rotation = rotation;
            return go;
        }

        /// <summary>
        /// With no delay the object is removed at once; Unity defers destruction until the end of
        /// the current frame.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0)
        {
            if (t > 0) Engine.doomed.Add((obj, Time.time + t));
            else Engine.Remove(obj);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.live.Add(this);
        }

        /// <summary>
        /// Only sets the flag: children keep running and no OnEnable or OnDisable is sent, unlike
        /// Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Matches inactive objects too, unlike Unity, which returns only active ones.
        /// </summary>
        public static GameObject Find(string name) => Engine.live.Find(go => go.name == name);

        public T AddComponent<T>() where T : Component, new() => (T)Engine.Add(this, new T());

        public void SendMessage(string methodName, object value)
        {
            // A method that no script has is skipped silently; Unity by default reports an error
            // when no receiver is found.
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList()) mb.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public static void print(object message) => Console.WriteLine(message);

        internal void Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            // Positions are world-only here, so children do not follow their parent, unlike Unity.
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Translate(Vector3 translation) => position += translation;
    }

    // The host's part: what a Unity scene and player loop do for the scripts.
    public static class Engine
    {
        internal static List<GameObject> live = new List<GameObject>();
        internal static List<(GameObject obj, float time)> doomed = new List<(GameObject, float)>();

        public static void Clear()
        {
            live.Clear();
            doomed.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Input.mouseHeld = Input.wasHeld = false;
        }

        // Makes an object and its children a prefab: out of the scene, only its clones run.
        public static GameObject Prefab(GameObject go)
        {
            live.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        internal static Component Add(GameObject go, Component c)
        {
            c.gameObject = go;
            go.components.Add(c);
            // Unity's serializer leaves public lists empty, not null.
            foreach (FieldInfo f in c.GetType().GetFields())
                if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null)
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject go = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            go.transform.position = original.transform.position;
            go.transform.parent = parent;
            // Components are shallow copies whose references still point into the prefab, where
            // Unity remaps them to the clone. Awake also runs before the children exist and before
            // Instantiate sets the position, while Unity calls it on the finished clone.
            foreach (Component c in original.components.Skip(1)) Add(go, c.Copy());
            foreach (Transform child in original.transform.children) Clone(child.gameObject, go.transform);
            return go;
        }

        internal static void Remove(GameObject go)
        {
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            live.Remove(go);
            go.transform.parent = null;
            foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
        }

        // One frame: Start for new scripts, then FixedUpdate (paused while timeScale is 0), then Update.
        public static void Frame()
        {
            List<MonoBehaviour> scripts = live.Where(go => go.activeSelf)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour mb in scripts.Where(mb => !mb.started))
            {
                mb.started = true;
                mb.Call("Start");
            }
            // FixedUpdate runs once per frame here, while Unity runs it zero or more times per
            // frame on its fixed timestep.
            if (Time.timeScale > 0) foreach (MonoBehaviour mb in scripts.Where(mb => mb)) mb.Call("FixedUpdate");
            foreach (MonoBehaviour mb in scripts.Where(mb => mb)) mb.Call("Update");
            Time.time += 0.02f * Time.timeScale;
            foreach (var d in doomed.Where(d => d.time <= Time.time).ToList())
            {
                doomed.Remove(d);
                Object.Destroy(d.obj);
            }
            Input.wasHeld = Input.mouseHeld;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        internal static bool wasHeld;

        /// <summary>
        /// The button number is ignored: every button reads the one mouseHeld flag, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) => mouseHeld;
        public static bool GetMouseButtonDown(int button) => mouseHeld && !wasHeld;
        public static bool GetMouseButtonUp(int button) => !mouseHeld && wasHeld;
    }

    public class Camera
    {
        public static Camera main = new Camera();
        /// <summary>
        /// Returns the point unchanged, unlike Unity, which projects screen pixels through the
        /// camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Resources
    {
        // Finds the asset in the Resources folder beside the program; null when absent.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(dir) || !Directory.EnumerateFiles(dir, path + ".*").Any()) return null;
            Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = path;
            return asset;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;
        public static float Abs(float f) => Math.Abs(f);
        public static float Atan(float f) => (float)Math.Atan(f);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static float Distance(Vector2 a, Vector2 b) => Vector3.Distance(a, b);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => default;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => default;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Material : Object { }
    public class AudioClip : Object { }
    public class Collider2D : Component { }
    public class BoxCollider2D : Collider2D { public Vector2 size; }
    public class Rigidbody2D : Component { public float gravityScale = 1; }
    public class SpriteRenderer : Component { public Color color = new Color(1, 1, 1); }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[2];
        public float startWidth;
        public Material material;
        public bool useWorldSpace;
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class Animation : Component
    {
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true once set; in Unity it clears when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1);
        public float fillAmount = 1;
    }

    public class Text : Component { public string text; }
}
