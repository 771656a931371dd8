// A plain stand-in for the Unity engine, not the engine: the members the game's scripts call,
// and Engine, which runs frames over a static scene as the engine would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics.Quaternion;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool dead;
        internal virtual bool Dead => dead;

        public static implicit operator bool(Object o) => o != null && !o.Dead;

        public static Object FindObjectOfType(Type type) => Engine.Live().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Marks only the given object dead when due. Unlike Unity, the children of a destroyed
        /// GameObject stay alive here, and a destroyed component stays in its object's list.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Engine.doomed.Add((obj, Time.time + t));

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Copies only the source's own components, each shallowly, and no children, unlike
            // Unity's Instantiate, which clones the whole hierarchy.
            foreach (var c in source.components.Where(c => !(c is Transform))) ((Component)c.MemberwiseClone()).AttachTo(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public readonly Transform transform;
        internal readonly List<Component> components = new();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool CompareTag(string t) => tag == t;
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => (T)new T().AttachTo(this);

        public void SendMessage(string methodName, object value)
        {
            foreach (var s in components.OfType<MonoBehaviour>().ToList()) s.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }
        public Transform transform => gameObject.transform;
        internal override bool Dead => dead || gameObject.Dead;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component AttachTo(GameObject owner)
        {
            gameObject = owner;
            if (this is MonoBehaviour s) s.started = false;
            owner.components.Add(this);
            return this;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        internal void Call(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(this, args);
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field with no link to the parent: unlike in Unity, moving a parent does not move
        /// its children here.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        Transform parentTransform;
        readonly List<Transform> children = new();

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public class Collider : Component { }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            // Ignores other colliders and treats y = 0 as the only ground, unlike Unity's
            // CharacterController, which collides with the scene.
            transform.position += motion;
            isGrounded = transform.position.y <= 0;
            if (isGrounded) transform.position.y = 0;
        }
    }

    public enum HumanBodyBones { Spine }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, float> weights = new();
        public void SetLayerWeight(int layerIndex, float weight) => weights[layerIndex] = weight;
        /// <summary>
        /// Unset layers read 0 here, even layer 0, which Unity always weights 1.
        /// </summary>
        public float GetLayerWeight(int layerIndex) => weights.GetValueOrDefault(layerIndex);

        /// <summary>
        /// Finds a direct child named after the bone rather than the avatar's mapped bone as Unity
        /// does, and gives null if there is none.
        /// </summary>
        public Transform GetBoneTransform(HumanBodyBones bone) =>
            Enumerable.Range(0, transform.childCount).Select(transform.GetChild).FirstOrDefault(t => t.gameObject.name == bone.ToString());
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Console.WriteLine("Playing " + clip.name);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        Quaternion(N q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }

        public static Quaternion identity => new Quaternion(N.Identity);
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(new N(a.x, a.y, a.z, a.w) * new N(b.x, b.y, b.z, b.w));
        // Unity turns by z, then x, then y; y is up and z forward.
        public static Quaternion Euler(Vector3 e) => new Quaternion(N.CreateFromYawPitchRoll(e.y * MathF.PI / 180, e.x * MathF.PI / 180, e.z * MathF.PI / 180));
        public static Quaternion LookRotation(Vector3 f) => new Quaternion(N.CreateFromYawPitchRoll(MathF.Atan2(f.x, f.z), MathF.Atan2(-f.y, MathF.Sqrt(f.x * f.x + f.z * f.z)), 0));
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public static class Engine
    {
        public static readonly List<GameObject> objects = new();
        internal static readonly List<(MonoBehaviour script, string method, float due)> invokes = new();
        internal static readonly List<(Object obj, float due)> doomed = new();

        public static void Clear()
        {
            objects.Clear();
            invokes.Clear();
            doomed.Clear();
            Time.time = 0;
        }

        /// <summary>Runs a frame: Start where due, Update, due Invokes, LateUpdate, then due Destroys.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            foreach (var s in Scripts().Where(s => !s.started))
            {
                s.started = true;
                s.Call("Start");
            }
            foreach (var s in Scripts()) s.Call("Update");
            foreach (var i in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.script) i.script.Call(i.method);
            }
            foreach (var s in Scripts()) s.Call("LateUpdate");
            foreach (var d in doomed.Where(d => d.due <= Time.time).ToList())
            {
                doomed.Remove(d);
                d.obj.dead = true;
            }
            objects.RemoveAll(g => g.Dead);
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy && !g.Dead);
        static List<MonoBehaviour> Scripts() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour { }
}
