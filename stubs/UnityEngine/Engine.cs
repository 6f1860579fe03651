// A stand-in for the Unity engine, not the engine: frames, coroutines, scenes and UI text for the
// scripts in src/, and the few calls the host in example/ makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side: build settings, frames, contacts, the input axes and the scene's objects.
    /// </summary>
    public static class Engine
    {
        // Each scene's name and the code that builds its objects.
        public static readonly List<(string name, Action build)> Scenes = new List<(string, Action)>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<GameObject, double> destroys = new Dictionary<GameObject, double>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static int scene = -1, pending = -1, frame;
        internal static double scaledTime, realTime;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public double scaledDue, realDue;
        }

        public static IReadOnlyList<GameObject> Objects => objects;

        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

        /// <summary>
        /// Runs one frame of the given length; returns whether a scene was loaded at its end.
        /// </summary>
        public static bool Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            scaledTime += Time.deltaTime;
            realTime += seconds;
            foreach (var behaviour in Behaviours().Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in Behaviours().Where(b => b.started).ToList())
            {
                Send(behaviour, "Update");
            }
            foreach (var routine in routines.Where(r => r.frame < frame && scaledTime >= r.scaledDue && realTime >= r.realDue).ToList())
            {
                Step(routine);
            }
            foreach (var obj in destroys.Where(d => scaledTime >= d.Value).Select(d => d.Key).ToList())
            {
                objects.Remove(obj);
                destroys.Remove(obj);
                // A coroutine ends with its object.
                routines.RemoveAll(r => r.owner.gameObject == obj);
            }
            if (pending < 0)
            {
                return false;
            }
            // The old scene's objects, coroutines and timers go.
            (scene, pending) = (pending, -1);
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            Scenes[scene].build();
            return true;
        }

        // Two objects touched: each is told of the other.
        public static void Touch(GameObject a, GameObject b)
        {
            foreach (var (obj, other) in new[] { (a, b), (b, a) })
            {
                foreach (var behaviour in obj.components.OfType<MonoBehaviour>().ToList())
                {
                    Send(behaviour, "OnCollisionEnter2D", new Collision2D(other));
                }
            }
        }

        // The scripts of the scene's active objects.
        public static IEnumerable<MonoBehaviour> Behaviours() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>());

        // Calls the message that the script defines, found by name, while its object is active.
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            if (behaviour.gameObject.activeSelf)
            {
                behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        // Runs a coroutine to its next yield: null waits a frame, the waits count scaled or real time.
        static void Step(Routine routine)
        {
            routine.frame = frame;
            if (!routine.steps.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.scaledDue = scaledTime + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
            routine.realDue = realTime + ((routine.steps.Current as WaitForSecondsRealtime)?.seconds ?? 0);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    // A load happens at the end of the frame.
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;

        public static void LoadScene(string sceneName) => LoadScene(Engine.Scenes.FindIndex(s => s.name == sceneName));

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene, name = Engine.Scenes[Engine.scene].name };
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
