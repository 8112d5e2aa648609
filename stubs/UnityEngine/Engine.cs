// Stand-in for the engine's player loop: levels are built by registered code, frames run on request,
// and what each frame drew and played is kept to be read back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const float frameTime = 1f / 60;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(Object obj, float at)> dying = new List<(Object, float)>();
        internal static int pendingLevel = -1;
        internal static Vector2? clickAt;
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        static int frames;

        public static int level = -1; // the level loaded last
        public static bool quit;
        public static readonly List<(string kind, Rect rect, string text, float angle)> drawn = new List<(string, Rect, string, float)>(); // by the last frame
        public static readonly List<(string clip, Vector3 at)> sounds = new List<(string, Vector3)>(); // every play since the start

        // Starts over: an empty scene at time 0, with nothing saved.
        public static void reset()
        {
            foreach (GameObject go in scene.ToList()) go.destroy();
            dying.Clear();
            levels.Clear();
            drawn.Clear();
            sounds.Clear();
            PlayerPrefs.values.Clear();
            frames = 0;
            Time.time = 0;
            pendingLevel = level = -1;
            quit = false;
            Screen.width = 1280;
            Screen.height = 720;
            QualitySettings.currentLevel = QualityLevel.Good;
        }

        public static void register(int index, Action build) { levels[index] = build; }

        // Replaces the scene with the level, keeping the objects marked DontDestroyOnLoad.
        public static void loadLevel(int index)
        {
            foreach (GameObject go in scene.Where(go => !go.keptOnLoad).ToList()) go.destroy();
            level = index;
            levels[index]();
        }

        public static void frame()
        {
            Time.time = ++frames * frameTime;
            foreach (MonoBehaviour b in behaviours().Where(b => !b.started))
            {
                b.started = true;
                send(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours()) send(b, "Update");
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
                body.transform.position += body.velocity * frameTime;
            drawn.Clear();
            foreach (MonoBehaviour b in behaviours())
            {
                GUI.matrix = new Matrix4x4();
                send(b, "OnGUI");
            }
            if (pendingLevel >= 0)
            {
                loadLevel(pendingLevel);
                pendingLevel = -1;
            }
            foreach (var d in dying.Where(d => d.at <= Time.time).ToList())
            {
                dying.Remove(d);
                if (!d.obj) continue;
                if (d.obj is GameObject go) go.destroy();
                else if (d.obj is Component c && !(c is Transform))
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
        }

        // A mouse click at a GUI point (pixels from the top left), then one frame.
        public static void click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, Screen.height - y, 0);
            clickAt = new Vector2(x, y);
            frame();
            clickAt = null;
        }

        static List<MonoBehaviour> behaviours()
        {
            return scene.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        // Calls a script's method by name, private ones included; a script's error is logged and the frame goes on.
        internal static void send(Component target, string message, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || !target) return;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}
