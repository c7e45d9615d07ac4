// Stand-in for the Unity engine's player loop and scene loading: the host builds each scene and
// calls Step with the time that passed; Step does not sleep.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float time, repeat;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static string pending;
        internal static bool building;
        static readonly RenderTexture image = new RenderTexture { name = "camera image" };
        static readonly RenderTexture screen = new RenderTexture { name = "screen" };

        internal static void Schedule(MonoBehaviour target, string method, float delay, float repeat)
        {
            invokes.Add(new Invocation { target = target, method = method, time = Time.time + delay, repeat = repeat });
        }

        // Calls a message on a script, with its parameter or without; an exception is logged, as the engine does.
        public static void Call(Component target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try
            {
                m.Invoke(target, args.Take(m.GetParameters().Length).ToArray());
            }
            catch (Exception e)
            {
                var error = e.InnerException ?? e;
                Debug.Log(error.GetType().Name + ": " + error.Message);
            }
        }

        internal static void Enable(GameObject o)
        {
            bool first = !o.awoken;
            o.awoken = true;
            foreach (var c in o.components.ToList())
            {
                if (first) Call(c, "Awake");
                Call(c, "OnEnable");
            }
        }

        static void Load()
        {
            scene = pending;
            pending = null;
            // Unlike Unity, unloading calls no OnDisable or OnDestroy on the scripts it drops.
            foreach (var o in objects.Where(o => !kept.Contains(o)).ToList())
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
                objects.Remove(o);
            }
            invokes.RemoveAll(i => i.target.destroyed);
            building = true;
            SceneManagement.SceneManager.scenes[scene]();
            building = false;
            foreach (var o in objects.ToList())
                if (o.activeSelf && !o.awoken) Enable(o);
        }

        static IEnumerable<MonoBehaviour> Active()
        {
            return objects.ToList().SelectMany(o => o.components.ToList()).OfType<MonoBehaviour>()
                .Where(b => !b.destroyed && b.gameObject.activeSelf);
        }

        public static void Step(float deltaTime)
        {
            if (pending != null) Load();
            // The whole gap becomes Time.deltaTime, however long; Unity caps it at
            // Time.maximumDeltaTime.
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var b in Active().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in Active()) Call(b, "Update");
            for (Invocation due; (due = invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).FirstOrDefault()) != null;)
            {
                if (due.repeat > 0) due.time += due.repeat;
                else invokes.Remove(due);
                Call(due.target, due.method);
            }
            // Every active script gets OnRenderImage here, while Unity sends it only to scripts on
            // a camera.
            foreach (var b in Active()) Call(b, "OnRenderImage", image, screen);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scenes, built by the host as a scene file would be, by name.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static void LoadScene(string sceneName) { Engine.pending = sceneName; }
    }
}
