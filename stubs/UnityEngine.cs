// Stand-in for the Unity engine (UnityEngine), which does not run here: plain versions of only the
// members that the game's scripts, the example and the tests call. The host (example/) plays the
// engine's part: AddComponent and Instantiate send Awake, and SendMessage sends Start, Update and animation events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;

        /// <summary>
        /// A GameObject's copy, named "name(Clone)", with a copy of each of its components; the copies
        /// are sent Awake, as a loaded object is.
        /// </summary>
        public static Object Instantiate(Object original) {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            foreach (Component component in source.components) {
                if (!(component is Transform)) {
                    Component clone = (Component)component.MemberwiseClone();
                    clone.gameObject = copy;
                    copy.components.Add(clone);
                }
            }
            copy.SendMessage("Awake");
            return copy;
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        public Transform transform {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
    }

    public class GameObject : Object {
        static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        // Every object here carries a RectTransform, as the UI objects of the menu do.
        public readonly Transform transform;

        public GameObject(string name) {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Unlike Unity, this only sets the flag: no OnEnable or OnDisable is sent and children are
        /// not touched.
        /// </summary>
        public void SetActive(bool value) {
            activeSelf = value;
        }

        /// <summary>
        /// Adds what RequireComponent asks for first, then the component, and sends it Awake.
        /// </summary>
        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type) {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
                if (!components.Exists(required.type.IsInstanceOfType)) {
                    AddComponent(required.type);
                }
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Send(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// The first active object with that name.
        /// </summary>
        public static GameObject Find(string name) {
            // Only each object's own flag is checked. Unity's Find also skips objects under an
            // inactive parent and accepts a path with slashes.
            return scene.Find(go => go.activeSelf && go.name == name);
        }

        /// <summary>
        /// Calls the method of that name, public or not, on every MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value = null) {
            // Where no behaviour has the method, nothing happens and nothing is logged. Unity's
            // SendMessage logs an error by default when it finds no receiver.
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>()) {
                Send(behaviour, methodName, value);
            }
        }

        static void Send(Component target, string methodName, object value) {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = target.GetType(); type != null; type = type.BaseType) {
                MethodInfo method = type.GetMethod(methodName, flags);
                if (method != null) {
                    object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                    method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return;
                }
            }
        }
    }

    public class Transform : Component {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position;

        public Transform parent {
            get { return parentTransform; }
            set {
                if (parentTransform != null) {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null) {
                    value.children.Add(this);
                }
            }
        }

        public int childCount {
            get { return children.Count; }
        }

        public Transform FindChild(string name) {
            return children.Find(child => child.gameObject.name == name);
        }
    }

    public class RectTransform : Transform {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }

    public class ScriptableObject : Object {
        public static T CreateInstance<T>() where T : ScriptableObject, new() {
            return new T();
        }
    }

    public class Sprite : Object {
    }

    public class Animator : Behaviour {
    }

    public class CanvasGroup : Behaviour {
        public float alpha = 1f;
    }

    public class RectOffset {
        public int left, right, top, bottom;

        public RectOffset(int left, int right, int top, int bottom) {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }
    }

    public struct Vector2 {
        public static readonly Vector2 zero;
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        // Approximate, as the engine's is: vectors closer than 1e-5 are equal.
        public static bool operator ==(Vector2 a, Vector2 b) {
            float dx = a.x - b.x, dy = a.y - b.y;
            return dx * dx + dy * dy < 1e-10f;
        }

        public static bool operator !=(Vector2 a, Vector2 b) {
            return !(a == b);
        }

        public override bool Equals(object other) {
            return other is Vector2 && this == (Vector2)other;
        }

        public override int GetHashCode() {
            return x.GetHashCode() ^ y.GetHashCode();
        }
    }

    public struct Vector3 {
        public static readonly Vector3 zero;
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color Lerp(Color from, Color to, float t) {
            t = Mathf.Clamp01(t);
            return new Color(Mathf.Lerp(from.r, to.r, t), Mathf.Lerp(from.g, to.g, t), Mathf.Lerp(from.b, to.b, t), Mathf.Lerp(from.a, to.a, t));
        }
    }

    public static class Mathf {
        public static int Clamp(int value, int min, int max) {
            return value < min ? min : value > max ? max : value;
        }

        public static float Clamp01(float value) {
            return value < 0f ? 0f : value > 1f ? 1f : value;
        }

        public static float Abs(float value) {
            return Math.Abs(value);
        }

        public static float Lerp(float from, float to, float t) {
            return from + (to - from) * Clamp01(t);
        }

        public static int RoundToInt(float value) {
            return (int)Math.Round(value);
        }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// min to max - 1.
        /// </summary>
        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }

    public static class Resources {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>
        /// The host's part: puts an asset where Load finds it, as the Resources folder would.
        /// </summary>
        public static void Add(string path, Object asset) {
            assets[path] = asset;
        }

        public static Object Load(string path, Type systemTypeInstance) {
            Object asset;
            return assets.TryGetValue(path, out asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs.txt beside the program, written by Save and, as the engine does when the
    /// application quits, when the process exits; so a second start reads what the first saved.
    /// </summary>
    public static class PlayerPrefs {
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static readonly Dictionary<string, int> values = File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        static PlayerPrefs() {
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Save();
        }

        /// <summary>
        /// Only ints are kept here. Unity's PlayerPrefs also keeps floats and strings.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) {
            values[key] = value;
        }

        public static bool HasKey(string key) {
            return values.ContainsKey(key);
        }

        public static void DeleteAll() {
            values.Clear();
        }

        public static void Save() {
            File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message) {
            Console.WriteLine("Warning: " + message);
        }
    }

    /// <summary>
    /// Set by the host.
    /// </summary>
    public static class Screen {
        public static int width, height;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute {
        public readonly Type type;

        public RequireComponent(Type type) {
            this.type = type;
        }
    }
}
