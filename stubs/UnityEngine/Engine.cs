// Stand-in for the game engine's player loop (UnityEngine): scene loads, Awake/Start/Update, coroutines, the
// app's pause and the contacts the physics engine would report. The host (example/) drives it through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
        static Action<int> buildScene;
        static bool building;
        static int frame;
        static double clock;
        internal static int pendingLevel = -1;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int steppedIn;
        }

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        /// <summary>Starts afresh on the given platform and loads scene 0 through the host's builder.</summary>
        public static void Start(Action<int> sceneBuilder, RuntimePlatform platform)
        {
            foreach (GameObject o in objects.ToList())
            {
                Destroy(o);
            }
            routines.Clear();
            PlayerPrefs.values.Clear();
            Input.Clear();
            Time.timeScale = 1;
            AudioListener.pause = false;
            Application.platform = platform;
            buildScene = sceneBuilder;
            Load(0);
        }

        /// <summary>One frame of the given length: Start, Update, coroutines, then a pending scene load.</summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.timeSinceLevelLoad += Time.deltaTime;
            clock += Time.deltaTime;
            foreach (MonoBehaviour script in Live().Where(s => !s.started).ToList())
            {
                if (!script.destroyed)
                {
                    script.started = true;
                    Send(script, "Start", null);
                }
            }
            foreach (MonoBehaviour script in Live().Where(s => s.started).ToList())
            {
                if (!script.destroyed)
                {
                    Send(script, "Update", null);
                }
            }
            foreach (Routine routine in routines.ToList())
            {
                if (routine.owner.destroyed)
                {
                    routines.Remove(routine);
                }
                else if (routine.steppedIn < frame && clock >= routine.resumeAt)
                {
                    Step(routine);
                }
            }
            Input.EndFrame();
            if (pendingLevel >= 0)
            {
                Load(pendingLevel);
            }
        }

        /// <summary>
        /// A and B start (or stop) touching: triggers get OnTriggerEnter/Exit, solid bodies OnCollisionEnter.
        /// Returns false when either has no enabled collider.
        /// </summary>
        public static bool Contact(GameObject a, GameObject b, bool touching)
        {
            Collider colliderA = a.activeInHierarchy ? a.components.OfType<Collider>().FirstOrDefault(c => c.enabled) : null;
            Collider colliderB = b.activeInHierarchy ? b.components.OfType<Collider>().FirstOrDefault(c => c.enabled) : null;
            if (colliderA == null || colliderB == null)
            {
                return false;
            }
            // Unity sends these messages only when at least one of the two objects has a
            // Rigidbody, and sends OnCollisionExit when solids part. Here neither is checked or
            // sent: leaving two solids sends nothing.
            if (colliderA.isTrigger || colliderB.isTrigger)
            {
                a.SendMessage(touching ? "OnTriggerEnter" : "OnTriggerExit", colliderB);
                b.SendMessage(touching ? "OnTriggerEnter" : "OnTriggerExit", colliderA);
            }
            else if (touching)
            {
                a.SendMessage("OnCollisionEnter", new Collision { gameObject = b });
                b.SendMessage("OnCollisionEnter", new Collision { gameObject = a });
            }
            return true;
        }

        /// <summary>The app goes to the background (true) or comes back (false): live scripts get OnApplicationPause.</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour script in Live().ToList())
            {
                Send(script, "OnApplicationPause", paused);
            }
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled);
        }

        static void Load(int level)
        {
            pendingLevel = -1;
            foreach (GameObject o in objects.Where(o => !o.kept).ToList())
            {
                Destroy(o);
            }
            Application.loadedLevel = level;
            Time.timeSinceLevelLoad = 0;
            building = true;
            buildScene(level);
            building = false;
            foreach (MonoBehaviour script in toAwake.ToList())
            {
                Send(script, "Awake", null);
            }
            toAwake.Clear();
        }

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour script)
            {
                if (building)
                {
                    toAwake.Add(script);
                }
                else
                {
                    Send(script, "Awake", null);
                }
            }
        }

        /// <summary>
        /// Destruction takes effect at once and calls no OnDestroy. Unity's Object.Destroy waits
        /// until after the current update loop and does call OnDestroy.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                foreach (GameObject o in objects.Where(o => gameObject.transform.IsAncestorOf(o.transform)).ToList())
                {
                    o.destroyed = true;
                    o.components.ForEach(c => c.destroyed = true);
                    objects.Remove(o);
                }
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            routine.steppedIn = frame;
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            // Any other yielded value, including a nested coroutine, resumes the next frame here.
            // Unity would wait for a nested coroutine to finish.
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = wait == null ? clock : clock + wait.seconds;
        }

        /// <summary>Calls a script's method by name, public or private, with no argument or one.</summary>
        internal static void Send(MonoBehaviour script, string methodName, object value)
        {
            MethodInfo method = script.GetType()
                .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
            if (method != null)
            {
                object[] arguments = method.GetParameters().Length == 1 ? new[] { value } : null;
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }
    }
}
