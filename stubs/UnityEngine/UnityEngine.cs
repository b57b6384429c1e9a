// Stand-in for the Unity engine: only the types and members that src/ calls, doing their plain work.
// No drawing and no sound device; Engine.cs runs the frames.
namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Dead(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);

        public static void Destroy(Object o)
        {
            if (!Dead(o)) Engine.doomed.Add(o);
        }

        public static GameObject Instantiate(GameObject original) => Engine.Copy(original);

        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool kept;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Calls the method, private ones too, on every MonoBehaviour of this object.</summary>
        public void SendMessage(string method, object value = null)
        {
            // A method that no behaviour has is silently ignored here. Unity's SendMessage logs an
            // error when nothing receives it.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, method, value);
        }

        /// <summary>
        /// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t is not null; t = t.parent)
                if (t.GetComponent<T>() is T c) return c;
            return default;
        }

        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add((this, methodName, Engine.frame + (int)Math.Round(time / Time.deltaTime)));
    }

    public class Transform : Component
    {
        Vector3 local;
        Transform up;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => up is null ? local : up.position + local;
            set => local = up is null ? value : value - up.position;
        }

        public Transform parent
        {
            get => up;
            set { var p = position; up = value; position = p; }
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Time
    {
        /// <summary>
        /// This is fixed at 0.02 s in the stub. In Unity, Time.deltaTime is the measured length of
        /// the last frame.
        /// </summary>
        public const float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
        public static void LoadLevel(string name) => Engine.pending = Engine.scenes.FindIndex(s => s.name == name);
    }

    public enum KeyCode { Escape }

    /// <summary>What the host holds this frame: "left", "right", "up", "down", "submit", "space", "z", "escape".</summary>
    public static class Input
    {
        internal static HashSet<string> now = new(), before = new();

        static int Held(string key) => now.Contains(key) ? 1 : 0;

        /// <summary>
        /// The stub returns -1, 0 or 1 at once. Unity smooths GetAxis for keys, so its value ramps
        /// toward these over several frames.
        /// </summary>
        public static float GetAxis(string axis) => axis switch
        {
            "Horizontal" => Held("right") - Held("left"),
            "Vertical" => Held("up") - Held("down"),
            _ => Held(axis.ToLower()),
        };

        public static bool GetKey(string key) => now.Contains(key);
        public static bool GetKeyDown(string key) => now.Contains(key) && !before.Contains(key);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLower());
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag, mass = 1;

        public void AddForce(Vector2 force) => velocity = velocity + force * (Time.deltaTime / mass);
    }

    /// <summary>A box of size centred on its object.</summary>
    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    /// <summary>Keeps the parameters; an event tied to a bool turning true calls a method on its object.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new();
        readonly Dictionary<string, (string method, object value)> events = new();

        public void AddEvent(string parameter, string method, object value) => events[parameter] = (method, value);

        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            parameters[name] = value;
            if (value && !was && enabled && events.TryGetValue(name, out var e)) gameObject.SendMessage(e.method, e.value);
        }

        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>No sound device: a sound is printed as "sound NAME".</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => PlayClipAtPoint(clip, default, 1);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Console.WriteLine("sound " + clip.name);
    }

    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.active };
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
    }
}
