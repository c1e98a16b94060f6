// A plain stand-in for the Unity engine's API, written for this project; it is not the engine.
// The frame loop that the host drives: one Step is one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Runs frames for the host, one per Step. Each Step first gives unstarted behaviours Awake,
    /// OnEnable and then Start, and reads input. It then runs as many 0.02 s
    /// FixedUpdate-and-physics steps as the clock has passed, then Update, due coroutines and
    /// Invoke calls. Last, it removes destroyed objects and loads any pending scene.
    /// </summary>
    public static class Engine
    {
        public const float FixedStep = 0.02f;

        // Slack for comparing times that are sums of frame times.
        const double Slack = 1e-4;

        /// <summary>The live objects of the loaded scenes and of the kept ones.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static double clock;
        internal static bool inFrame;

        static readonly List<Routine> routines = new List<Routine>();
        static double fixedClock;
        static int frame;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wake;
            public int frame;
        }

        internal class Call
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        /// <summary>A GameObject kept out of the scene, for Instantiate to copy.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            TakeOut(prefab);
            return prefab;
        }

        /// <summary>Takes the object out of the scene: Find, messages and physics no longer see it.</summary>
        internal static void TakeOut(GameObject gone)
        {
            objects.Remove(gone);
            gone.live = false;
        }

        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            invokes.Clear();
            routines.Clear();
            clock = fixedClock = 0;
            frame = 0;
            inFrame = false;
            Time.time = Time.deltaTime = 0;
            Application.targetFrameRate = QualitySettings.vSyncCount = 0;
            Input.Reset();
            Physics2D.Reset();
            SceneManager.Reset();
        }

        public static void Step(float deltaTime)
        {
            inFrame = true;
            frame++;

            List<MonoBehaviour> fresh = All<MonoBehaviour>().FindAll(b => !b.started);
            foreach (MonoBehaviour behaviour in fresh)
            {
                // Awake and OnEnable come only at the start of the next Step, not during
                // AddComponent or Instantiate as in Unity.
                Send(behaviour, "Awake");
                Send(behaviour, "OnEnable");
            }
            foreach (MonoBehaviour behaviour in fresh)
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }

            Input.Advance();

            while (fixedClock + FixedStep <= clock + deltaTime + Slack)
            {
                fixedClock += FixedStep;
                Time.deltaTime = FixedStep;
                SendAll("FixedUpdate");
                Physics2D.Simulate();
            }

            clock += deltaTime;
            Time.time = (float)clock;
            Time.deltaTime = deltaTime;
            SendAll("Update");

            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.owner.gameObject.live)
                {
                    routines.Remove(routine);
                }
                else if (routine.frame < frame && clock + Slack >= routine.wake)
                {
                    Resume(routine);
                }
            }
            foreach (Call call in invokes.ToArray())
            {
                if (!call.owner.gameObject.live)
                {
                    invokes.Remove(call);
                }
                else if (clock + Slack >= call.due)
                {
                    invokes.Remove(call);
                    Send(call.owner, call.method);
                }
            }

            doomed.ForEach(TakeOut);
            doomed.Clear();
            inFrame = false;
            SceneManager.LoadPending();
        }

        internal static void Resume(Routine routine)
        {
            bool more = false;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Report(e, routine.owner, "coroutine");
            }
            routines.Remove(routine);
            if (more)
            {
                routine.frame = frame;
                routine.wake = routine.body.Current is WaitForSeconds wait ? clock + wait.seconds : clock;
                routines.Add(routine);
            }
        }

        /// <summary>The components of type T on the live objects.</summary>
        internal static List<T> All<T>()
        {
            List<T> found = new List<T>();
            foreach (GameObject o in objects)
            {
                foreach (Component component in o.components)
                {
                    if (component is T part)
                    {
                        found.Add(part);
                    }
                }
            }
            return found;
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour behaviour in All<MonoBehaviour>())
            {
                if (behaviour.started)
                {
                    Send(behaviour, message);
                }
            }
        }

        internal static MethodInfo Method(MonoBehaviour behaviour, string name)
        {
            return behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>Calls the message by name, public or private; an exception is printed and the frame goes on.</summary>
        internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = Method(behaviour, message);
            try
            {
                method?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, behaviour, message);
            }
        }

        static void Report(Exception e, MonoBehaviour behaviour, string where)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + behaviour.GetType().Name + "." + where + ")");
        }
    }
}
