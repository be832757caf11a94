// Stand-in for the Unity engine's frame loop and scene loading (Unity is not rebuilt).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Host only: the engine's frame loop, which Unity runs and the scripts never call. Each frame
    /// is one fixed step: Start, FixedUpdate, Update, coroutines and Invoke, LateUpdate.
    /// </summary>
    public static class PlayerLoop
    {
        public const float step = 0.02f;
        internal static double now;
        static int frame;
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public bool isInvoke, done;
            public double wakeAt;
            public int frame;
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / step); i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            SceneManagement.SceneManager.LoadPending();
            frame++;
            now += step;
            Time.deltaTime = step;
            Send("Start", s => !s.started, s => s.started = true);
            Send("FixedUpdate");
            Send("Update");
            foreach (Routine routine in routines.ToList())
            {
                if (!routine.done && routine.frame != frame && now >= routine.wakeAt - 1e-6)
                {
                    Resume(routine);
                }
            }
            routines.RemoveAll(r => r.done);
            Send("LateUpdate");
        }

        static void Send(string message, Func<MonoBehaviour, bool> which = null, Action<MonoBehaviour> before = null)
        {
            var scripts = GameObject.all.Where(g => g.live && g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts)
            {
                if (script.enabled && script.gameObject.activeInHierarchy && (which == null || which(script)))
                {
                    before?.Invoke(script);
                    script.Send(message);
                }
            }
        }

        internal static void Start(MonoBehaviour owner, IEnumerator body, string name, bool isInvoke)
        {
            var routine = new Routine { owner = owner, body = body, name = name, isInvoke = isInvoke };
            routines.Add(routine);
            Resume(routine);
        }

        static void Resume(Routine routine)
        {
            routine.frame = frame;
            if (routine.owner.destroyed || !routine.body.MoveNext())
            {
                routine.done = true;
                return;
            }
            // Any yielded value other than WaitForSeconds waits one frame here, a nested
            // IEnumerator or a Coroutine included; Unity runs such a nested routine to its end
            // before resuming.
            routine.wakeAt = now + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static void Stop(MonoBehaviour owner, string name)
        {
            foreach (Routine routine in routines.Where(r => r.owner == owner && !r.isInvoke && (name == null || r.name == name)))
            {
                routine.done = true;
            }
        }

        internal static void Quit()
        {
            foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null).ToList())
            {
                go.DestroyTree();
            }
            routines.Clear();
            PlayerPrefs.loadedFrom = null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static int pending = -1;
        internal static bool building;

        /// <summary>
        /// Host only: registers a scene of the build settings; build makes its objects.
        /// </summary>
        public static void AddScene(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        /// <summary>
        /// The scene changes at the start of the next frame, as in Unity.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        internal static void LoadPending()
        {
            if (pending < 0)
            {
                return;
            }
            int index = pending;
            pending = -1;
            foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null && !g.keep).ToList())
            {
                go.DestroyTree();
            }
            building = true;
            // An index that was never added throws KeyNotFoundException here; Unity instead logs
            // an error that the scene is not in the build settings.
            scenes[index]();
            building = false;
            foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null && g.live).ToList())
            {
                go.Wake();
            }
        }
    }
}
