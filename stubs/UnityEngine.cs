// Stand-in for the Unity engine (namespace UnityEngine), which can't be had or run here.
// It holds only what the scripts in src/ call, done plainly; Engine.cs runs the frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static float Distance(Vector2 a, Vector2 b) => System.MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => System.MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    // Only turns about z are made in 2D, so the rotation is kept as its Euler angles.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => default;
    }

    public struct Color
    {
        public float r, g, b, a;
        /// <summary>
        /// Yellow is (1, 1, 0, 1) in this stub; Unity's Color.yellow is (1, 0.92, 0.016, 1).
        /// </summary>
        public static Color yellow => new Color { r = 1, g = 1, a = 1 };
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    /// <summary>
    /// Only these eight keys exist, so Enum.Parse in Program throws on any other name; Unity's
    /// KeyCode has many more.
    /// </summary>
    public enum KeyCode { A, D, E, L, Space, Return, Mouse0, Mouse1 }

    public enum ForceMode2D { Force, Impulse }

    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Object => Engine.Active<T>().FirstOrDefault();

        // The object goes at the end of the frame, as in Unity.
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);

        // A copy of the object with its children and components. Fields that pointed into the
        // original point into the copy; lists and dictionaries are copied; scripts start anew.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            void Make(GameObject o)
            {
                map[o] = (Object)RuntimeHelpers.GetUninitializedObject(typeof(GameObject));
                foreach (var c in o.components)
                    map[c] = (Object)RuntimeHelpers.GetUninitializedObject(c.GetType());
                foreach (var child in o.transform.children)
                    Make(child.gameObject);
            }
            var root = original as GameObject ?? ((Component)(Object)original).gameObject;
            Make(root);
            foreach (var (o, c) in map)
            {
                for (var t = o.GetType(); t != typeof(object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Copy(f.GetValue(o), map));
                if (c is MonoBehaviour b)
                    b.started = false;
                if (c is GameObject g)
                    Engine.objects.Add(g);
            }
            var copy = ((GameObject)map[root]).transform;
            copy.parent = null;
            copy.position = position;
            copy.rotation = rotation;
            return (T)map[original];
        }

        static object Copy(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out var c) ? c : o;
            if (value is IList list && !(value is System.Array))
            {
                var copy = (IList)System.Activator.CreateInstance(value.GetType());
                foreach (var e in list)
                    copy.Add(Copy(e, map));
                return copy;
            }
            return value is IDictionary ? System.Activator.CreateInstance(value.GetType(), value) : value;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        /// <summary>
        /// A message that no script takes is dropped silently here. Unity's default RequireReceiver
        /// logs an error instead.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(b, methodName, value == null ? new object[0] : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Repeat { script = this, method = methodName, next = Time.time + time, rate = repeatRate });
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        public Transform parent;
        public List<Transform> children = new List<Transform>();

        // A child follows its parent's position; the parent's scale and turn are not applied.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform root => parent == null ? this : parent.root;

        public Vector3 right => new Vector3(System.MathF.Cos(rotation.eulerAngles.z * System.MathF.PI / 180), System.MathF.Sin(rotation.eulerAngles.z * System.MathF.PI / 180));

        /// <summary>
        /// The previous parent keeps this transform in its children list here; Unity takes it out.
        /// </summary>
        public void SetParent(Transform p)
        {
            var world = position;
            parent = p;
            p.children.Add(this);
            position = world;
        }

        /// <summary>
        /// Only the z turn is applied here; Unity also turns about x and y.
        /// </summary>
        public void Rotate(Vector3 eulers) => rotation.eulerAngles.z = ((rotation.eulerAngles.z + eulers.z) % 360 + 360) % 360;

        /// <summary>
        /// The move ignores the object's rotation here. Unity's default Space.Self moves along the
        /// object's own turned axes.
        /// </summary>
        public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
    }

    // It moves no body and applies no gravity: that is the physics engine's, which is not rebuilt.
    public class Rigidbody2D : Component
    {
        public float mass = 1;
        public Vector2 velocity;

        public Vector2 position => transform.position;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime) / mass;
    }

    // A box of size, centred on its object.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal bool Touches(Collider2D other)
        {
            Vector2 a = transform.position, b = other.transform.position;
            return System.MathF.Abs(a.x - b.x) <= (size.x + other.size.x) / 2 && System.MathF.Abs(a.y - b.y) <= (size.y + other.size.y) / 2;
        }

        internal bool Touches(Vector2 point, float radius)
        {
            Vector2 c = transform.position;
            float dx = System.MathF.Max(System.MathF.Abs(point.x - c.x) - size.x / 2, 0);
            float dy = System.MathF.Max(System.MathF.Abs(point.y - c.y) - size.y / 2, 0);
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
            Engine.Active<Collider2D>().Where(c => (layerMask >> c.gameObject.layer & 1) != 0 && c.Touches(point, radius)).ToArray();
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    // No sound is made; the plays are counted.
    public class AudioSource : Behaviour
    {
        public int timesPlayed;
        public void Play() => timesPlayed++;
    }

    public struct AnimatorStateInfo
    {
    }

    public abstract class StateMachineBehaviour
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    // No clip is drawn. The level tells it which parameter plays a clip and which event that clip
    // sends (clips), and which StateMachineBehaviours its state holds (behaviours).
    public class Animator : Behaviour
    {
        public Dictionary<string, string> clips = new Dictionary<string, string>();
        public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        List<string> triggers = new List<string>();
        bool entered;

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && value;
        public void SetTrigger(string name)
        {
            parameters[name] = true;
            if (!triggers.Contains(name))
                triggers.Add(name);
        }

        public void ResetTrigger(string name) => parameters[name] = false;

        // Run once a frame after Update: a set parameter plays its clip, which uses up a trigger
        // and sends the clip's event; the state is left for the clip and entered again after it.
        internal void Play()
        {
            if (!entered)
            {
                entered = true;
                behaviours.ForEach(b => b.OnStateEnter(this, default, 0));
            }
            foreach (var clip in clips)
            {
                if (!GetBool(clip.Key))
                    continue;
                if (triggers.Contains(clip.Key))
                    parameters[clip.Key] = false;
                behaviours.ForEach(b => b.OnStateExit(this, default, 0));
                gameObject.SendMessage(clip.Value);
                behaviours.ForEach(b => b.OnStateEnter(this, default, 0));
            }
            behaviours.ForEach(b => b.OnStateUpdate(this, default, 0));
        }
    }

    // Unity's default input settings: Horizontal from A and D, Jump from Space, Fire1 from Mouse0.
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
        /// <summary>
        /// Any axis name reads A and D here, and the value jumps straight to -1, 0 or 1. Unity's
        /// GetAxis eases toward the value, and its Horizontal axis also reads the arrow keys.
        /// </summary>
        public static float GetAxis(string axisName) => (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0);
        /// <summary>
        /// Any button other than Jump reads Mouse0 here.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => GetKeyDown(buttonName == "Jump" ? KeyCode.Space : KeyCode.Mouse0);
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts 0.02 s here. In Unity, deltaTime in Update is the measured frame time.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float smoothDeltaTime => 0.02f;
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    // Drawing is the editor's: nothing is drawn.
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
