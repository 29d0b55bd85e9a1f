// Stand-in for the Unity engine's player loop, which runs the scripts of a scene frame by frame.
// The host (example/) lays out the level as a scene file would, then calls Frame once a frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public class Repeat
        {
            public MonoBehaviour script;
            public string method;
            public float next, rate;
        }

        // The objects of the loaded scene, children included.
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Repeat> invokes = new List<Repeat>();
        static List<(Collider2D a, Collider2D b)> contacts = new List<(Collider2D, Collider2D)>();
        public static int frame;

        // Empties the scene and starts the clock again, before a level is laid out.
        public static void Reset()
        {
            objects.Clear();
            destroyed.Clear();
            invokes.Clear();
            contacts.Clear();
            frame = 0;
            Time.time = 0;
            Input.held.Clear();
            Input.last.Clear();
        }

        // One frame with these keys held: Start, FixedUpdate, contacts, Update, animators, the
        // InvokeRepeating calls that fall due, then what was destroyed goes and Time.time moves on.
        public static void Frame(IEnumerable<KeyCode> keys)
        {
            Input.last = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            foreach (var b in Active<MonoBehaviour>())
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            Send("FixedUpdate");
            Contacts();
            Send("Update");
            foreach (var a in Active<Animator>())
                a.Play();
            foreach (var r in invokes.ToList())
                if (objects.Contains(r.script.gameObject) && r.next <= Time.time + 0.0001f)
                {
                    r.next += r.rate;
                    Call(r.script, r.method);
                }
            destroyed.ForEach(Remove);
            destroyed.Clear();
            frame++;
            Time.time = frame * Time.deltaTime;
        }

        // Takes an object and its children out of the scene: a destroyed one, or a prefab that
        // stays an asset until it is instantiated.
        public static void Remove(GameObject o)
        {
            objects.Remove(o);
            o.transform.children.ForEach(c => Remove(c.gameObject));
        }

        // The enabled components of this kind on active objects.
        internal static List<T> Active<T>() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>())
                .Where(c => !(c is Behaviour b) || b.enabled).ToList();

        static void Send(string method)
        {
            foreach (var b in Active<MonoBehaviour>())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                    Call(b, method);
        }

        internal static void Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && m.GetParameters().Length == args.Length)
                m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // Colliders meet where their boxes overlap; those of one object and its children don't.
        // Two solid ones collide; where either is a trigger, it is a trigger contact.
        static void Contacts()
        {
            var colliders = Active<Collider2D>();
            var now = new List<(Collider2D a, Collider2D b)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].transform.root != colliders[j].transform.root && colliders[i].Touches(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var p in now)
                Touch(p, contacts.Contains(p) || contacts.Contains((p.b, p.a)) ? "Stay" : "Enter");
            foreach (var p in contacts)
                if (!now.Contains(p) && !now.Contains((p.b, p.a)))
                    Touch(p, "Exit");
            contacts = now;
        }

        static void Touch((Collider2D a, Collider2D b) p, string phase)
        {
            bool trigger = p.a.isTrigger || p.b.isTrigger;
            string method = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            p.a.gameObject.SendMessage(method, trigger ? p.b : new Collision2D { collider = p.b });
            p.b.gameObject.SendMessage(method, trigger ? p.a : new Collision2D { collider = p.a });
        }
    }
}
