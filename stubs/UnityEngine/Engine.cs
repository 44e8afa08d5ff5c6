// Stand-in for Unity's player loop (Engine is not Unity API, the rest is): scene loading through the
// builders that the host registers, and frames on simulated time with a fixed step, as Unity runs
// them: Start, FixedUpdate, physics, Update, coroutines, LateUpdate. No rendering, no physics solver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds of one frame and of one physics step.</summary>
        public const float Step = 0.02f;

        /// <summary>The scene builders by build index, registered by the host.</summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();

        /// <summary>Trigger contacts (body, other) that the physics reports at each step.</summary>
        public static readonly List<KeyValuePair<GameObject, Collider>> Stays = new List<KeyValuePair<GameObject, Collider>>();

        /// <summary>Every live GameObject, in creation order.</summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();

        /// <summary>Scenes loaded so far.</summary>
        public static int Loads { get; private set; }

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public int frame;
        }

        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        private static bool building;
        private static double time;
        private static int frame;
        internal static int pendingLevel = -1;

        /// <summary>Drops every object but those kept, then builds the scene and wakes it.</summary>
        public static void Load(int index)
        {
            Action build;
            if (!Scenes.TryGetValue(index, out build))
            {
                Console.WriteLine("Scene " + index + " couldn't be loaded: it is not in the build");
                return;
            }
            foreach (GameObject g in Objects.ToArray())
            {
                if (!Root(g).kept)
                    Kill(g);
            }
            Application.loadedLevel = index;
            Loads++;
            Console.WriteLine("scene: " + index);
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject g in Objects.ToArray())
                Awaken(g);
        }

        /// <summary>Drops every object, kept ones too, and starts time again.</summary>
        public static void Reset()
        {
            foreach (GameObject g in Objects.ToArray())
                Kill(g);
            routines.Clear();
            doomed.Clear();
            Stays.Clear();
            pendingLevel = -1;
            Time.timeScale = 1;
        }

        public static void Play(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            // Every frame here lasts exactly Step times timeScale and runs at most one physics
            // step, so FixedUpdate runs once per unpaused frame. In Unity a frame's length follows
            // real time, and one frame can run none or several physics steps.
            Time.deltaTime = Step * Time.timeScale;
            foreach (Component c in All())
            {
                if (c is Behaviour b && b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                foreach (Component c in All())
                {
                    if (c is Rigidbody body && body.gameObject.activeInHierarchy)
                        body.transform.position += body.velocity * Time.deltaTime;
                }
                foreach (KeyValuePair<GameObject, Collider> s in Stays.ToArray())
                {
                    if (s.Key.activeInHierarchy)
                        Send(s.Key, "OnTriggerStay", s.Value);
                }
            }
            Each("Update");
            time += Time.deltaTime;
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (r.frame < frame && time + 1e-6 >= r.until && !Advance(r))
                    routines.Remove(r);
            }
            Each("LateUpdate");
            foreach (KeyValuePair<Object, double> d in doomed.ToArray())
            {
                if (time + 1e-6 >= d.Value)
                {
                    doomed.Remove(d);
                    if (d.Key is GameObject g)
                        Kill(g);
                    else if (d.Key is Component c)
                        c.gameObject.components.Remove(c);
                    d.Key.destroyed = true;
                }
            }
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                Load(level);
            }
        }

        /// <summary>Sends a message to every script on the object, as the physics does.</summary>
        public static void Send(GameObject target, string message, object arg)
        {
            foreach (Component c in target.components.ToArray())
                Call(c, message, arg);
        }

        /// <summary>Prints a script's exception as Unity's console does; the loop goes on.</summary>
        public static void Print(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }

        /// <summary>Awake for each component of the active tree that has not had it.</summary>
        internal static void Awaken(GameObject g)
        {
            if (building || !g.activeInHierarchy)
                return;
            foreach (Component c in g.components.ToArray())
            {
                if (!c.awoken)
                {
                    c.awoken = true;
                    Call(c, "Awake");
                }
            }
            for (int i = 0; i < g.transform.childCount; i++)
                Awaken(g.transform.GetChild(i).gameObject);
        }

        internal static void Start(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Advance(r))
                routines.Add(r);
        }

        internal static void Doom(Object obj, float t)
        {
            doomed.Add(new KeyValuePair<Object, double>(obj, time + t));
        }

        private static bool Advance(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Print(e);
                return false;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.until = time + (wait == null ? 0 : wait.seconds);
            r.frame = frame;
            return true;
        }

        private static void Each(string message)
        {
            foreach (Component c in All())
            {
                if (c is Behaviour b && b.started && b.enabled && b && b.gameObject.activeInHierarchy)
                    Call(b, message);
            }
        }

        private static List<Component> All()
        {
            List<Component> all = new List<Component>();
            foreach (GameObject g in Objects)
                all.AddRange(g.components);
            return all;
        }

        private static void Call(Component c, string message, object arg = null)
        {
            Type type = c.GetType();
            string key = type.FullName + "." + message;
            MethodInfo m;
            if (!messages.TryGetValue(key, out m))
            {
                m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[key] = m;
            }
            if (m == null)
                return;
            try
            {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (Exception e)
            {
                Print(e);
            }
        }

        private static GameObject Root(GameObject g)
        {
            Transform t = g.transform;
            while (t.parent != null)
                t = t.parent;
            return t.gameObject;
        }

        /// <summary>
        /// This only marks the tree destroyed and drops it from Objects. No OnDisable or OnDestroy
        /// message is sent, unlike Unity, which calls them on the scripts of a destroyed object.
        /// </summary>
        private static void Kill(GameObject g)
        {
            for (int i = 0; i < g.transform.childCount; i++)
                Kill(g.transform.GetChild(i).gameObject);
            g.destroyed = true;
            Objects.Remove(g);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Loads the scene at the end of the current frame.</summary>
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }

        /// <summary>No browser here: prints the address.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("url: " + url);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float timeScale = 1;
    }

    public static class Random
    {
        /// <summary>
        /// The fixed seed 0 makes every run draw the same sequence, and NextDouble never returns 1.
        /// Unity seeds its Random differently on each start, and its Random.value can return 1.0.
        /// </summary>
        private static readonly System.Random random = new System.Random(0);

        public static float value
        {
            get { return (float)random.NextDouble(); }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Screen
    {
        /// <summary>No screen here: nothing to resize.</summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
        }
    }

    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer,
        WindowsEditor,
        OSXEditor
    }
}
