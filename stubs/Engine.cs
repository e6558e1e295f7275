// Stand-in for the Unity engine's core types and its frame loop; it is not the engine. It holds only
// the members that src/ calls and what a host needs to build scenes and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop. The host registers a builder for each scene and calls Frame once a frame.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string sceneName;
        public static double time;
        public static bool quit;
        internal static string pending;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly List<(Object target, double at)> doomed = new List<(Object, double)>();

        public static void RegisterScene(string name, Action build)
        {
            builders[name] = build;
        }

        /// <summary>A new start of the game: no scene, no saved PlayerPrefs, no quit.</summary>
        public static void Reset()
        {
            pending = sceneName = null;
            time = 0;
            quit = false;
            PlayerPrefs.values.Clear();
            Clear();
        }

        public static void Frame(double seconds)
        {
            if (pending != null)
            {
                Clear();
                sceneName = pending;
                pending = null;
                builders[sceneName]();
            }
            time += seconds;
            Each("Start", b => started.Add(b));
            Each("Update", b => true);
            var due = coroutines.Where(c => time >= c.at - 1e-9).ToList();
            coroutines.RemoveAll(due.Contains);
            foreach (var c in due)
            {
                if (objects.Contains(c.owner.gameObject) && c.owner.gameObject.activeSelf)
                {
                    Step(c.owner, c.routine);
                }
            }
            foreach (var d in doomed.Where(d => time >= d.at - 1e-9).ToList())
            {
                doomed.Remove(d);
                if (d.target is GameObject g)
                {
                    objects.Remove(g);
                }
                else if (d.target is Component c)
                {
                    c.gameObject.components.Remove(c);
                }
            }
        }

        static void Clear()
        {
            objects.Clear();
            started.Clear();
            coroutines.Clear();
            doomed.Clear();
        }

        static void Each(string method, Func<MonoBehaviour, bool> when)
        {
            foreach (var b in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()))
            {
                if (b.enabled && b.gameObject.activeSelf && when(b))
                {
                    Call(b, method);
                }
            }
        }

        internal static void Call(object target, string method)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        internal static void Destroy(Object target, float t)
        {
            doomed.Add((target, time + t));
        }
    }

    public class Object
    {
        /// <summary>Copies the object with its tag and components, each copy awoken.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // This stub copies only the components, each a shallow MemberwiseClone; Unity's
            // Instantiate also copies the original's child objects.
            var copy = new GameObject { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                copy.Add((Component)c.MemberwiseClone());
            }
            return copy;
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.Destroy(obj, t);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject()
        {
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            // This stub only sets the flag; Unity also changes the active state its children
            // inherit and calls OnDisable or OnEnable on the object's scripts.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Engine.Call(c, "Awake");
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield; it resumes once its WaitForSeconds has passed.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(this, routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        /// <summary>Turns by Euler degrees in local space, z then x then y, as the engine does.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            const float rad = MathF.PI / 180;
            var q = System.Numerics.Quaternion.Normalize(new System.Numerics.Quaternion(rotation.x, rotation.y, rotation.z, rotation.w)
                * System.Numerics.Quaternion.CreateFromYawPitchRoll(yAngle * rad, xAngle * rad, zAngle * rad));
            rotation = new Quaternion(q.X, q.Y, q.Z, q.W);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero => new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    /// <summary>Saved settings, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        IPhonePlayer,
        LinuxPlayer
    }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer in this stub, unlike Unity, which reports the platform the player
        /// actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static void Quit()
        {
            // This stub only raises a flag that the host loop checks, while Unity closes the
            // running player.
            Engine.quit = true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>What the physics engine hands a collider: the object that struck it.</summary>
    public class Collision
    {
        public GameObject gameObject;
    }

    public enum ForceMode
    {
        Impulse
    }

    /// <summary>A body of mass 1: an impulse changes its velocity by the force turned to world space.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>
        /// The mode is ignored in this stub, and every call acts as an impulse on a mass of 1. In
        /// Unity, Force and Impulse are divided by the body's mass, and Force and Acceleration are
        /// scaled by the physics time step.
        /// </summary>
        public void AddRelativeForce(float x, float y, float z, ForceMode mode)
        {
            var r = transform.rotation;
            var v = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(x, y, z), new System.Numerics.Quaternion(r.x, r.y, r.z, r.w));
            velocity = new Vector3(velocity.x + v.X, velocity.y + v.Y, velocity.z + v.Z);
        }
    }

    /// <summary>No sound device here: playing does nothing.</summary>
    public class AudioSource : Behaviour
    {
        public void Play()
        {
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class Material : Object
    {
    }

    public class Font : Object
    {
        public Material material;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public enum TextAnchor
    {
        MiddleCenter
    }

    public class TextMesh : Component
    {
        public Font font;
        public TextAnchor anchor;
        public int fontSize;
        public Color32 color;
        public string text;

        void Awake()
        {
            gameObject.AddComponent<Renderer>();
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// The limits are discarded in this stub; Unity's RangeAttribute keeps them in its min and
        /// max fields for the Inspector.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }
}
