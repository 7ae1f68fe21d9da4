// A plain stand-in for the Unity engine, which is not rebuilt here: only the members that the
// scripts in src/ call, a frame loop and a toy physics step. Program.cs builds the scene on it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float a, float b) => a + (float)random.NextDouble() * (b - a);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 for every frame here, unlike Unity, where deltaTime is the measured time
        /// of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        /// <summary>
        /// Nothing is ever stored here, so every key gives 0; Unity reads values saved in earlier
        /// runs.
        /// </summary>
        public static int GetInt(string key) => saved.TryGetValue(key, out int value) ? value : 0;
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class GameObject
    {
        public string tag;
        public Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject()
        {
            Loop.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => Loop.objects.Find(o => o.tag == tag);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        internal GameObject standsOn;

        /// <summary>
        /// Adds the force straight to velocity, unlike Unity, whose default force mode scales it by
        /// the time step and divides it by mass.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            velocity = velocity + force;
        }
    }

    public class Rigidbody2D : Component
    {
    }

    public class BoxCollider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            Loop.invokes.Add((Loop.time + time, this, methodName));
        }
    }

    /// <summary>
    /// The engine's frame loop over one scene: FixedUpdate, the physics step, Update, then due Invokes.
    /// </summary>
    public static class Loop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(float due, MonoBehaviour target, string method)> invokes = new();
        public static float time;
        public static string loadedScene;

        public static void NewScene()
        {
            objects.Clear();
            invokes.Clear();
            time = 0;
            loadedScene = null;
        }

        public static void Start() => SendAll("Start");

        public static void Frame()
        {
            SendAll("FixedUpdate");
            foreach (Rigidbody body in All<Rigidbody>())
            {
                Step(body);
            }
            SendAll("Update");
            time += Time.deltaTime;
            var due = invokes.FindAll(i => i.due <= time);
            invokes.RemoveAll(i => i.due <= time);
            foreach (var i in due)
            {
                Send(i.target, i.method);
            }
        }

        /// <summary>
        /// Falls under gravity and moves by velocity; a body moving down lands half a unit above a solid
        /// BoxCollider whose top it crosses within 1 unit sideways, and gets OnCollisionEnter when it
        /// newly stands on it.
        /// </summary>
        static void Step(Rigidbody body)
        {
            if (body.useGravity)
            {
                body.velocity.y -= 9.81f * Time.deltaTime;
            }
            Vector3 from = body.transform.position;
            Vector3 to = from + body.velocity * Time.deltaTime;
            GameObject hit = body.velocity.y >= 0 ? null : objects.Find(o =>
            {
                BoxCollider box = o.GetComponent<BoxCollider>();
                float top = o.transform.position.y + 0.5f;
                return o != body.gameObject && box != null && !box.isTrigger && from.y >= top && to.y < top
                    && Math.Abs(to.x - o.transform.position.x) < 1;
            });
            if (hit != null)
            {
                to.y = hit.transform.position.y + 0.5f;
                body.velocity.y = 0;
            }
            body.transform.position = to;
            if (hit != null && hit != body.standsOn)
            {
                foreach (MonoBehaviour behaviour in body.gameObject.components.OfType<MonoBehaviour>())
                {
                    Send(behaviour, "OnCollisionEnter", new Collision { gameObject = hit });
                }
            }
            body.standsOn = hit;
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour behaviour in All<MonoBehaviour>())
            {
                Send(behaviour, message);
            }
        }

        static List<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

        static void Send(MonoBehaviour target, string message, params object[] args)
        {
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            target.GetType().GetMethod(message, flags)?.Invoke(target, args);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Only records the name for Loop.loadedScene; unlike Unity, nothing is unloaded or loaded,
        /// and the current objects keep running.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Loop.loadedScene = sceneName;
        }
    }
}
