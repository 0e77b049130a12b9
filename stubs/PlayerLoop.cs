// Stand-in for Unity's player loop and scene manager (UnityEngine.SceneManagement): the host
// steps the frames; messages are found by name, private or not, as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
        static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static float now, fixedTime;

        /// <summary>Every object in the scene, parents before their children.</summary>
        public static IEnumerable<GameObject> Objects() => roots.ToList().SelectMany(Tree);

        static IEnumerable<GameObject> Tree(GameObject g) => g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)).Prepend(g);

        internal static IEnumerable<GameObject> Active() => Objects().Where(g => g.activeInHierarchy);

        static List<MonoBehaviour> Behaviours() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>Runs one frame of dt seconds.</summary>
        public static void Step(float dt)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (awoken.Add(b)) Call(b, "Awake");
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabled && started.Add(b)) Call(b, "Start");

            float scaled = dt * Time.timeScale;
            for (fixedTime += scaled; fixedTime >= Time.fixedDeltaTime - 1e-5f; fixedTime -= Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (MonoBehaviour b in Behaviours())
                    if (b.enabled) Call(b, "FixedUpdate");
                // Bodies move only by velocity and angularVelocity here, with no gravity and no
                // collisions, unlike Unity's 2D physics, where a dynamic body falls under gravity
                // and contacts send OnCollisionEnter2D or OnTriggerEnter2D.
                foreach (Rigidbody2D body in Active().SelectMany(g => g.components.OfType<Rigidbody2D>()))
                {
                    body.position += body.velocity * Time.fixedDeltaTime;
                    body.transform.Rotate(new Vector3(0, 0, body.angularVelocity * Time.fixedDeltaTime));
                }
            }

            Time.deltaTime = scaled;
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabled) Call(b, "Update");

            now += scaled;
            foreach (var due in invokes.Where(i => i.due <= now).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(due);
                if (due.target.gameObject.activeInHierarchy) Call(due.target, due.method);
            }

            Input.down.Clear();
            // Only destroyed GameObjects leave the scene. A destroyed component stays in this
            // stub, unlike Unity, which removes it.
            foreach (GameObject g in destroyed.OfType<GameObject>()) Remove(g);
            destroyed.Clear();
            SceneManager.LoadPending();
        }

        static void Remove(GameObject g)
        {
            g.inScene = false;
            if (g.transform.parent == null) roots.Remove(g);
            else g.transform.parent.children.Remove(g.transform);
        }

        /// <summary>Throws the scene away: its objects, pending invokes and destroys.</summary>
        internal static void Clear()
        {
            foreach (GameObject g in roots.ToList()) Remove(g);
            invokes.Clear();
            destroyed.Clear();
            awoken.Clear();
            started.Clear();
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay)
        {
            if (Find(target, method) == null)
                Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
            else
                invokes.Add((target, method, now + delay));
        }

        static MethodInfo Find(MonoBehaviour target, string method) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        /// <summary>Calls a message; an exception in it is logged and the game goes on, as in Unity.</summary>
        internal static void Call(MonoBehaviour target, string method, object value = null)
        {
            MethodInfo found = Find(target, method);
            try
            {
                found?.Invoke(target, found.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;

        /// <summary>Host: how the scene of that name is built.</summary>
        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        /// <summary>The scene is thrown away and built anew at the frame's end.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            if (pending == null) return;
            Action build = builders[pending];
            pending = null;
            PlayerLoop.Clear();
            build();
        }
    }
}
