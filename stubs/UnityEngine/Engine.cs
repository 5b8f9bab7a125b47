// Stand-in for the Unity engine: the host's side of it. The host registers a builder for each
// scene, starts one, moves the pointer, presses keys and runs the frames; nothing here is Unity's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FixedDeltaTime = 0.02f;

        class Routine
        {
            public IEnumerator steps;
            public double resumeAt;
        }

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static string pendingScene;
        static double time;

        // Set by Application.Quit; the host ends its loop.
        public static bool quit { get; internal set; }

        public static string scene { get; private set; }

        public static void RegisterScene(string name, Action build)
        {
            builders[name] = build;
        }

        // Builds the scene at once; its behaviours wake in the next frame.
        public static void Start(string name)
        {
            quit = false;
            Physics.Clear();
            Load(name);
        }

        public static List<GameObject> ActiveObjects()
        {
            return objects.Where(o => o.activeInHierarchy).ToList();
        }

        public static void PointAt(Vector3 screenPosition)
        {
            Input.mousePosition = screenPosition;
        }

        public static void Press()
        {
            Input.button = Input.down = true;
        }

        public static void Release()
        {
            Input.button = false;
            Input.up = true;
        }

        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        // One frame of one fixed step.
        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            Each("FixedUpdate");
            Physics.Step(ActiveObjects(), FixedDeltaTime);
            Each("Update");
            foreach (Routine routine in routines.ToList())
            {
                if (routine.resumeAt <= time + 1e-6 && routines.Contains(routine))
                {
                    Resume(routine);
                }
            }
            // Time moves one fixed step per frame, so a WaitForSeconds(1) resumes 50 frames later,
            // whereas Unity counts scaled real time and may run FixedUpdate several times, or
            // none, in a frame.
            time += FixedDeltaTime;
            Input.down = Input.up = false;
            Input.keysDown.Clear();
            if (pendingScene != null)
            {
                Load(pendingScene);
            }
        }

        static void Load(string name)
        {
            pendingScene = null;
            // The old objects are dropped without OnDisable or OnDestroy, which Unity calls on the
            // objects of an unloaded scene.
            objects = new List<GameObject>();
            routines.Clear();
            scene = name;
            builders[name]();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return ActiveObjects().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    Send(behaviour, message);
                }
            }
        }

        // Calls the script's own method of that name, public or not, if it has one. As in Unity,
        // an exception is logged and the frame goes on.
        internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            if (!messages.TryGetValue((behaviour.GetType(), message), out MethodInfo method))
            {
                method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[(behaviour.GetType(), message)] = method;
            }
            if (method == null || method.GetParameters().Length != args.Length)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        // Runs at once up to the first yield, as Unity does.
        internal static void StartCoroutine(IEnumerator steps)
        {
            Routine routine = new Routine { steps = steps };
            routines.Add(routine);
            Resume(routine);
        }

        static void Resume(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            // Any other yielded value, a nested coroutine included, waits only one step here,
            // whereas Unity waits for a yielded coroutine to finish.
            routine.resumeAt = time + (wait == null ? FixedDeltaTime : wait.seconds);
        }
    }
}
