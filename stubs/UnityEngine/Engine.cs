// Stand-in for the Unity engine: the host's side. It holds the build order and the running scene and
// plays frames; plain physics with no gravity and no push-back.
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<(string name, Action build)> scenes = new();
        public static readonly List<GameObject> objects = new();
        public static int active, frame;
        public static int? pending;
        public static bool quit;
        /// <summary>A UI button clicked this frame: the public method of the scene's behaviour that has it.</summary>
        public static string click;
        internal static readonly List<Object> doomed = new();
        internal static readonly List<(MonoBehaviour behaviour, string method, int frame)> invokes = new();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();

        /// <summary>Destroys every object and forgets the build order, for a new run.</summary>
        public static void Reset()
        {
            doomed.AddRange(objects);
            EndOfFrame();
            scenes.Clear();
            invokes.Clear();
            touching.Clear();
            Input.now.Clear();
            pending = null;
            click = null;
            active = frame = 0;
            quit = false;
        }

        /// <summary>Takes a GameObject out of the scene: it is only copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject o)
        {
            objects.Remove(o);
            return o;
        }

        /// <summary>Drops the objects that are not kept, builds scene index and wakes its components.</summary>
        public static void Load(int index)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.Log("Scene " + index + " is not in the build order");
                return;
            }
            doomed.AddRange(objects.Where(o => !o.kept));
            EndOfFrame();
            touching.Clear();
            active = index;
            int first = objects.Count;
            scenes[index].build();
            foreach (var o in objects.Skip(first).Where(o => o.activeInHierarchy).ToList()) Wake(o);
        }

        /// <summary>One frame with the given keys held.</summary>
        public static void Frame(params string[] keys)
        {
            Input.before = Input.now;
            Input.now = new HashSet<string>(keys);
            foreach (var b in Live().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            if (click != null)
            {
                var target = Live().FirstOrDefault(b => b.GetType().GetMethod(click, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
                if (target) Call(target, click);
                click = null;
            }
            // FixedUpdate runs exactly once per frame here, before the physics step. In Unity it
            // runs on its own fixed timestep, zero or more times per frame.
            foreach (var b in Live()) Call(b, "FixedUpdate");
            Physics();
            foreach (var b in Live()) if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (var i in invokes.Where(i => i.frame <= frame).ToList())
            {
                invokes.Remove(i);
                if (i.behaviour) Call(i.behaviour, i.method);
            }
            frame++;
            EndOfFrame();
            if (pending is int next)
            {
                pending = null;
                Load(next);
            }
        }

        static List<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Wake(GameObject o)
        {
            foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) Call(b, "Awake");
        }

        static void EndOfFrame()
        {
            foreach (var o in doomed.ToList())
            {
                o.destroyed = true;
                if (o is Component c) c.gameObject.components.Remove(c);
                if (o is GameObject g)
                {
                    objects.Remove(g);
                    g.components.ForEach(k => k.destroyed = true);
                }
            }
            doomed.Clear();
        }

        internal static GameObject Copy(GameObject original)
        {
            var o = new GameObject(original.name + "(Clone)") { tag = original.tag };
            o.SetActive(original.activeSelf);
            o.transform.position = original.transform.position;
            o.transform.localScale = original.transform.localScale;
            foreach (var k in original.components.Where(k => k is not Transform))
            {
                var c = k.Clone();
                (c.gameObject, c.name) = (o, o.name);
                if (c is MonoBehaviour b) b.started = false;
                o.components.Add(c);
            }
            Wake(o);
            return o;
        }

        /// <summary>Calls a method by name, private ones too; an exception is logged, as Unity does.</summary>
        internal static void Call(MonoBehaviour b, string name, object value = null)
        {
            var m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        /// <summary>
        /// Any two overlapping enabled boxes get collision messages here, even when neither has a
        /// Rigidbody2D. Unity sends them only when at least one of the pair has a Rigidbody2D.
        /// </summary>
        static void Physics()
        {
            foreach (var rb in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r).ToList())
            {
                var p = rb.transform.position;
                rb.transform.position = new Vector3(p.x + rb.velocity.x * Time.deltaTime, p.y + rb.velocity.y * Time.deltaTime, p.z);
                rb.velocity = rb.velocity * Math.Max(0, 1 - rb.drag * Time.deltaTime);
            }
            var boxes = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider2D>()).Where(c => c && c.enabled).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var (a, b) = (boxes[i], boxes[j]);
                    Vector3 pa = a.transform.position, pb = b.transform.position;
                    if (Math.Abs(pa.x - pb.x) >= (a.size.x + b.size.x) / 2 || Math.Abs(pa.y - pb.y) >= (a.size.y + b.size.y) / 2) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) Send(a, b, "OnCollisionEnter2D");
                    Send(a, b, "OnCollisionStay2D");
                }
            foreach (var (a, b) in touching.Except(now)) Send(a, b, "OnCollisionExit2D");
            touching = now;
        }

        static void Send(BoxCollider2D a, BoxCollider2D b, string message)
        {
            a.gameObject.SendMessage(message, new Collision2D { gameObject = b.gameObject });
            b.gameObject.SendMessage(message, new Collision2D { gameObject = a.gameObject });
        }
    }
}
