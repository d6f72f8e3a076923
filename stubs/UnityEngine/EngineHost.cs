// The engine stand-in's driving API, in the place of the engine's player loop: the host (the
// example, or a test) registers its scenes, runs frames and reports taps, contacts and keys here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Steps;
            public double ResumeAt;
        }

        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        // Scaled time may sum to a hair under a wait's end.
        const double Slack = 1e-6;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject Target, double At)> destroys = new List<(GameObject, double)>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static double now;
        internal static int? PendingLevel;

        /// <summary>
        /// Seconds of one frame before Time.timeScale.
        /// </summary>
        public static float FrameStep = 0.02f;

        /// <summary>
        /// Builds scene i out of new GameObjects, for i below SceneCount.
        /// </summary>
        public static Action<int> SceneBuilder;
        public static int SceneCount;

        public static bool QuitRequested { get; internal set; }

        /// <summary>
        /// Empties the scene, sets time back and keeps PlayerPrefs in the folder given.
        /// </summary>
        public static void Reset(string prefsFolder)
        {
            Clear();
            PendingLevel = null;
            QuitRequested = false;
            Time.timeScale = 1f;
            PlayerPrefs.Open(prefsFolder);
        }

        /// <summary>
        /// The first object of that name, an active one before an inactive one.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Objects.Find(obj => obj.name == name && obj.activeInHierarchy) ?? Objects.Find(obj => obj.name == name);
        }

        public static void PressKey(KeyCode key)
        {
            Input.Pressed.Add(key);
        }

        /// <summary>
        /// A UI button: calls the public method of that name on the first script that has it;
        /// false when none has.
        /// </summary>
        public static bool Tap(string method)
        {
            foreach (GameObject obj in Objects)
            {
                foreach (Component component in obj.Components)
                {
                    if (component is MonoBehaviour script && script.GetType().GetMethod(method, Type.EmptyTypes) != null)
                    {
                        Call(script, method);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A starts or stops touching B: each script of either gets the other's collider, while both
        /// are active and at least one collider is a trigger.
        /// </summary>
        public static void Contact(GameObject a, GameObject b, bool starts)
        {
            Collider first = a.GetComponent<Collider>();
            Collider second = b.GetComponent<Collider>();
            if (first == null || second == null || !a.activeInHierarchy || !b.activeInHierarchy || !(first.isTrigger || second.isTrigger))
            {
                return;
            }
            string message = starts ? "OnTriggerEnter" : "OnTriggerExit";
            Send(a, message, second);
            Send(b, message, first);
        }

        /// <summary>
        /// One frame: Start, Update, bodies, coroutines, destroys, then a scene load if one was asked.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = FrameStep * Time.timeScale;
            now += Time.deltaTime;
            var scripts = new List<MonoBehaviour>();
            foreach (GameObject obj in Objects)
            {
                foreach (Component component in obj.Components)
                {
                    if (component is MonoBehaviour script)
                    {
                        scripts.Add(script);
                    }
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (Runs(script) && started.Add(script))
                {
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (Runs(script) && started.Contains(script))
                {
                    Call(script, "Update");
                }
            }
            foreach (GameObject obj in Objects)
            {
                Rigidbody body = obj.GetComponent<Rigidbody>();
                if (body != null && !body.isKinematic && obj.activeInHierarchy)
                {
                    obj.transform.position = obj.transform.position + body.velocity * Time.deltaTime;
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (now >= routine.ResumeAt - Slack)
                {
                    Step(routine);
                }
            }
            foreach ((GameObject Target, double At) destroy in destroys.ToArray())
            {
                if (now >= destroy.At - Slack)
                {
                    destroys.Remove(destroy);
                    Remove(destroy.Target);
                }
            }
            Input.Pressed.Clear();
            if (PendingLevel is int level)
            {
                PendingLevel = null;
                Load(level);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { Owner = owner, Steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        internal static void DestroyAfter(GameObject target, float seconds)
        {
            if (target != null)
            {
                destroys.Add((target, now + seconds));
            }
        }

        static bool Runs(MonoBehaviour script)
        {
            return script.enabled && script.gameObject.activeInHierarchy;
        }

        static void Send(GameObject obj, string message, Collider other)
        {
            foreach (Component component in obj.Components)
            {
                if (component is MonoBehaviour script)
                {
                    Call(script, message, other);
                }
            }
        }

        // Like the engine, a script's exception is printed and the game goes on.
        static void Call(MonoBehaviour script, string method, params object[] args)
        {
            MethodInfo info = script.GetType().GetMethod(method, AnyInstance);
            try
            {
                info?.Invoke(script, info.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException error)
            {
                Console.WriteLine("error in " + script.GetType().Name + "." + method + ": " + error.InnerException.Message);
            }
        }

        static void Step(Routine routine)
        {
            bool more;
            try
            {
                more = routine.Steps.MoveNext();
            }
            catch (Exception error)
            {
                Console.WriteLine("error in " + routine.Owner.GetType().Name + " coroutine: " + error.Message);
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.ResumeAt = now + (routine.Steps.Current is WaitForSeconds wait ? wait.Seconds : 0);
        }

        static void Remove(GameObject obj)
        {
            Release(obj);
            obj.Destroyed = true;
            Objects.Remove(obj);
            routines.RemoveAll(routine => routine.Owner.gameObject == obj);
            foreach (Transform child in obj.transform.Children)
            {
                Remove(child.gameObject);
            }
        }

        // Like the engine, a script that has run is told when its object goes.
        static void Release(GameObject obj)
        {
            foreach (Component component in obj.Components)
            {
                if (component is MonoBehaviour script && started.Contains(script))
                {
                    Call(script, "OnDestroy");
                }
            }
        }

        static void Load(int level)
        {
            if (level < 0 || level >= SceneCount)
            {
                Console.WriteLine("error: scene " + level + " couldn't be loaded: it is not in the build");
                return;
            }
            Clear();
            Application.loadedLevel = level;
            SceneBuilder(level);
        }

        static void Clear()
        {
            foreach (GameObject obj in Objects)
            {
                Release(obj);
                obj.Destroyed = true;
            }
            Objects.Clear();
            routines.Clear();
            destroys.Clear();
            started.Clear();
        }
    }
}
