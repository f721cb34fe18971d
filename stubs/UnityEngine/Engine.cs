// Stand-in for the Unity engine's core (not Unity): objects, components, messages and the player
// loop, driven frame by frame by a host. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Clones a GameObject and its components; fields that referred to the original or its
        /// components refer to the clone's. Awake runs at once.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned in this stub; Unity's Instantiate also accepts a
            // component.
            var source = (GameObject)original;
            var clone = (GameObject)source.MemberwiseClone();
            clone.name += "(Clone)";
            clone.components = source.components.Select(c => (Component)c.MemberwiseClone()).ToList();
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [source] = clone };
            for (int i = 0; i < clone.components.Count; i++)
                map[source.components[i]] = clone.components[i];
            foreach (var c in clone.components)
                for (var type = c.GetType(); type != null; type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(c) is object value && map.TryGetValue(value, out var cloned))
                            field.SetValue(c, cloned);
            clone.transform.position = position;
            Engine.scene.Add(clone);
            clone.Call("Awake", null);
            return clone;
        }

        /// <summary>
        /// The argument is cast to GameObject, so a component passed here throws
        /// InvalidCastException, whereas Unity's Destroy also removes single components.
        /// </summary>
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).destroyed = true;
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.After(null, t, () => Destroy(obj));
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        internal bool active = true, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public bool activeSelf { get { return active; } }
        internal bool live { get { return active && !destroyed; } }
        public Transform transform { get { return GetComponent<Transform>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(g => g.live && g.name == name);
        }

        /// <summary>Calls the method on each behaviour that has it; throws when none has.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Unity logs an error for a message no behaviour receives; this stub throws instead.
            if (!Call(methodName, value))
                throw new MissingMethodException("SendMessage " + methodName + " has no receiver!");
        }

        internal bool Call(string methodName, object value)
        {
            bool received = false;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= behaviour.Receive(methodName, value);
            return received;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(gameObject, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.After(gameObject, time, () => Receive(methodName, null));
        }

        internal bool Receive(string methodName, object value)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return false;
            var args = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }
    }

    /// <summary>
    /// The host's side: loads a scene builder, runs frames of 0.02 s, taps and presses keys.
    /// </summary>
    public static class Engine
    {
        public const float frameTime = 0.02f;
        public static bool quit;
        internal static List<GameObject> scene = new List<GameObject>();
        internal static bool loadPending;
        static List<Timer> timers = new List<Timer>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static Action builder;
        static int frame;

        class Timer
        {
            public GameObject owner;
            public IEnumerator routine;
            public float at;
        }

        static float time { get { return frame * frameTime; } }

        /// <summary>The active objects of the scene.</summary>
        public static IEnumerable<GameObject> Objects { get { return scene.Where(g => g.live).ToList(); } }

        /// <summary>Builds the scene anew with the builder; its objects then get Awake.</summary>
        public static void Load(Action build)
        {
            builder = build;
            scene.Clear();
            timers.Clear();
            touching.Clear();
            build();
            foreach (var g in Objects)
                g.Call("Awake", null);
        }

        /// <summary>A template kept out of the scene, for Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            scene.Remove(prefab);
            return prefab;
        }

        public static void Step()
        {
            frame++;
            // Update runs before FixedUpdate here, and FixedUpdate exactly once a frame; Unity
            // runs fixed steps before Update, at their own rate.
            Each("Start", false);
            Each("Update", true);
            Each("FixedUpdate", true);
            Physics();
            // Coroutines and delayed calls resume here, after physics; Unity resumes
            // WaitForSeconds coroutines after Update.
            foreach (var timer in timers.ToList())
            {
                if (timer.owner != null && !timer.owner.live)
                    timers.Remove(timer);
                else if (time >= timer.at - 0.001f)
                    Advance(timer);
            }
            scene.RemoveAll(g => g.destroyed);
            if (loadPending)
            {
                loadPending = false;
                Load(builder);
            }
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
                Step();
        }

        /// <summary>Holds the mouse button down at a screen pixel for one frame.</summary>
        public static void Tap(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.mouseDown = true;
            Step();
            Input.mouseDown = false;
        }

        public static void Press(KeyCode key)
        {
            Input.pressed = key;
            Step();
            Input.pressed = KeyCode.None;
        }

        /// <summary>Calls the method on live behaviours that have (or, for Start, have not) started.</summary>
        static void Each(string method, bool started)
        {
            foreach (var behaviour in Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!behaviour.gameObject.live || behaviour.started != started)
                    continue;
                behaviour.started = true;
                behaviour.Receive(method, null);
            }
        }

        /// <summary>Gravity and velocity move the bodies; a trigger circle that starts to overlap
        /// another, one of the two with a body, sends OnTriggerEnter2D to both.</summary>
        static void Physics()
        {
            foreach (var body in Objects.Select(g => g.rigidbody2D).Where(b => b != null))
            {
                body.velocity.y -= 9.81f * body.gravityScale * frameTime;
                var p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x * frameTime, p.y + body.velocity.y * frameTime, p.z);
            }
            var circles = Objects.Select(g => g.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < circles.Count; i++)
                for (int j = i + 1; j < circles.Count; j++)
                {
                    Collider2D a = circles[i], b = circles[j];
                    if (!a.isTrigger && !b.isTrigger || a.rigidbody2D == null && b.rigidbody2D == null || !a.gameObject.live || !b.gameObject.live)
                        continue;
                    Vector3 pa = a.transform.position, pb = b.transform.position;
                    float dx = pa.x - pb.x, dy = pa.y - pb.y, reach = a.radius + b.radius;
                    if (dx * dx + dy * dy >= reach * reach)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    a.gameObject.Call("OnTriggerEnter2D", b);
                    if (b.gameObject.live)
                        b.gameObject.Call("OnTriggerEnter2D", a);
                }
            touching = now;
        }

        internal static void StartRoutine(GameObject owner, IEnumerator routine)
        {
            var timer = new Timer { owner = owner, routine = routine };
            timers.Add(timer);
            Advance(timer);
        }

        internal static void After(GameObject owner, float delay, Action action)
        {
            StartRoutine(owner, Delay(delay, action));
        }

        static IEnumerator Delay(float delay, Action action)
        {
            yield return new WaitForSeconds(delay);
            action();
        }

        /// <summary>Runs a routine to its next yield: a WaitForSeconds resumes it that much later,
        /// anything else on the next frame.</summary>
        static void Advance(Timer timer)
        {
            if (timer.routine.MoveNext())
                timer.at = time + (timer.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            else
                timers.Remove(timer);
        }
    }
}
