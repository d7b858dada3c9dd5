// Stand-in for the Unity engine: objects, components, transforms and the small math types that the
// game's scripts call. Nothing is rendered and no physics runs; see SceneManager.cs for the host part.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Alive => !destroyed;

        // A destroyed object counts as null, as in Unity.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && o.Alive;
        public static bool operator ==(Object a, Object b) => a || b ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Clones a GameObject with its children and components; the clone is active and awake.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // This stub takes only a GameObject, so anything else throws on the cast, and it
            // always activates the clone. Unity also accepts a component and keeps the original's
            // active state, so there an inactive prefab gives an inactive clone.
            var clone = Clone((GameObject)original, null);
            clone.name += "(Clone)";
            clone.activeSelf = true;
            clone.transform.rotation = rotation;
            clone.transform.position = position;
            SceneManager.Wake(clone);
            return clone;
        }

        static GameObject Clone(GameObject o, Transform parent)
        {
            var c = new GameObject(o.name) { tag = o.tag, activeSelf = o.activeSelf };
            c.components.Clear();
            foreach (var k in o.components)
            {
                c.components.Add(k.Copy(c));
            }
            c.transform = (Transform)c.components[0];
            c.transform.parent = parent;
            foreach (var child in o.transform.children)
            {
                Clone(child.gameObject, c.transform);
            }
            return c;
        }

        /// <summary>
        /// Removes a GameObject and its children at once (Unity waits for the frame's end).
        /// </summary>
        public static void Destroy(Object o)
        {
            // A component passed here throws on the cast, unlike Unity, which removes just that
            // component from its object.
            var g = (GameObject)o;
            g.transform.parent = null;
            g.Kill();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public Transform transform;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Adding a RectTransform replaces the Transform; do it before parenting.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            if (c is Transform t)
            {
                t.position = transform.position;
                components[0] = transform = t;
            }
            else
            {
                components.Add(c);
            }
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy)
            {
                SceneManager.Wake(this);
            }
        }

        public bool CompareTag(string t) => tag == t;

        // Only active objects are found.
        public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// Calls the named method, private or not, on each MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string method, object value = null)
        {
            // A method that no MonoBehaviour has is skipped in silence, unlike Unity, whose
            // SendMessage by default logs an error when no receiver is found.
            foreach (var m in components.OfType<MonoBehaviour>().ToArray())
            {
                m.Call(method, value);
            }
        }

        internal void Kill()
        {
            destroyed = true;
            all.Remove(this);
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.Kill();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool Alive => gameObject;

        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // This object's and its active children's, as in Unity.
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(gameObject, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject g, List<T> list)
        {
            if (!g.activeInHierarchy)
            {
                return;
            }
            list.AddRange(g.components.OfType<T>());
            foreach (var child in g.transform.children)
            {
                Collect(child.gameObject, list);
            }
        }

        internal virtual Component Copy(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        internal void Call(string method, object arg = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
        }

        internal override Component Copy(GameObject owner)
        {
            var c = (MonoBehaviour)base.Copy(owner);
            c.awake = c.started = false;
            return c;
        }
    }

    /// <summary>
    /// Positions are world positions; moving a transform moves its children by as much. Rotation
    /// does not pass on to children.
    /// </summary>
    public class Transform : Component
    {
        Vector3 pos;
        Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get => pos;
            set
            {
                var d = value - pos;
                pos = value;
                foreach (var c in children)
                {
                    c.position += d;
                }
            }
        }

        public Transform parent
        {
            get => parentT;
            set
            {
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
            }
        }

        public Vector3 localEulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 forward
        {
            get
            {
                var e = rotation.eulerAngles * (Mathf.PI / 180);
                return new Vector3(System.MathF.Sin(e.y) * System.MathF.Cos(e.x), -System.MathF.Sin(e.x), System.MathF.Cos(e.y) * System.MathF.Cos(e.x));
            }
        }

        public void LookAt(Vector3 target)
        {
            var d = target - pos;
            float yaw = System.MathF.Atan2(d.x, d.z), pitch = -System.MathF.Atan2(d.y, System.MathF.Sqrt(d.x * d.x + d.z * d.z));
            rotation = Quaternion.Euler(new Vector3(pitch, yaw, 0) * (180 / Mathf.PI));
        }

        public void Rotate(float x, float y, float z) => rotation = Quaternion.Euler(rotation.eulerAngles + new Vector3(x, y, z));

        public void Translate(Vector3 translation) => position += translation;

        // A direct child by name, active or not.
        public Transform Find(string name) => children.Find(c => c.gameObject.name == name);

        internal override Component Copy(GameObject owner)
        {
            var t = (Transform)base.Copy(owner);
            t.parentT = null;
            t.children = new List<Transform>();
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(position.x, position.y);
            set => position = new Vector3(value.x, value.y, position.z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 down => new Vector3(0, -1, 0);
        public float magnitude => System.MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this / magnitude : this;
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    /// <summary>
    /// Keeps Euler angles only; they read back in 0..360.
    /// </summary>
    public struct Quaternion
    {
        Vector3 euler;

        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(Vector3 angles) => new Quaternion { euler = angles };
        public Vector3 eulerAngles => new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z));

        static float Wrap(float a) => (a % 360 + 360) % 360;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color magenta => new Color(1, 0, 1, 1);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public static class Mathf
    {
        public const float PI = System.MathF.PI;
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // max is excluded.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        // The host sets deltaTime each frame: its step times timeScale.
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Input
    {
        // The host sets the axes, as a device would.
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// An axis name that was never set gives 0 in this stub, unlike Unity, which throws for an
        /// axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
    }

    public static class Gizmos
    {
        public static Color color;

        // No renderer: the lines drawn are kept, with their colour.
        public static readonly List<(Vector3 from, Vector3 to, Color color)> lines = new List<(Vector3, Vector3, Color)>();

        public static void DrawLine(Vector3 from, Vector3 to) => lines.Add((from, to, color));
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// Loads at once, unlike Unity, where the scene load completes in the next frame.
        /// </summary>
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
    }

    /// <summary>
    /// Kept in memory for the process.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void Save() { }
        public static void DeleteAll() => values.Clear();
    }

    public class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class Camera : Behaviour { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool freezeRotation;
    }

    public class Collider : Component { }

    /// <summary>
    /// Filled by the host, which delivers OnCollisionEnter itself.
    /// </summary>
    public class Collision
    {
        public GameObject gameObject;
        public Rigidbody rigidbody;
        public Vector3 relativeVelocity;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
    }

    public class Sprite : Object { }

    public class Texture2D : Object { }
}
