// Stand-in for the Unity engine's player loop and services (Time, Input, PlayerPrefs, SceneManager,
// Application, Resources, Debug), with a frame driver that the host calls. Not the engine itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The frame driver: the host registers scene builders, boots a scene and runs frames.</summary>
    public static class Engine
    {
        public const float Step = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<Func<bool>> tweens = new List<Func<bool>>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string pendingScene;
        internal static double time;
        internal static int frame;

        public static string scene { get; private set; }
        public static bool quit { get; internal set; }

        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        /// <summary>Starts the game afresh, as a device does, on the named scene.</summary>
        public static void Boot(string sceneName)
        {
            time = frame = 0;
            Time.timeScale = AudioListener.volume = 1;
            quit = false;
            pendingScene = null;
            Load(sceneName);
        }

        static void Load(string sceneName)
        {
            foreach (GameObject o in objects)
                foreach (Object dead in o.GetComponents<Object>().Append(o))
                    dead.destroyed = true;
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            tweens.Clear();
            scene = sceneName;
            builders[sceneName]();
        }

        /// <summary>One frame of Step seconds: Start and Update, due coroutines, Invokes and tweens, then a pending scene load.</summary>
        public static void Frame()
        {
            frame++;
            time += Step * Time.timeScale;
            Input.down = Input.pressed;
            Input.pressed = null;
            MonoBehaviour[] running = behaviours.Where(b => b.awoken && b.enabled && b.gameObject.activeInHierarchy).ToArray();
            foreach (MonoBehaviour b in running.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in running)
                b.Call("Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (c.Due)
                    c.Step();
            coroutines.RemoveAll(c => c.done);
            foreach (var i in invokes.Where(i => time >= i.due - 1e-4).ToArray())
            {
                invokes.Remove(i);
                i.owner.Call(i.method);
            }
            foreach (Func<bool> tween in tweens.ToArray())
                if (!tween())
                    tweens.Remove(tween);
            Input.down = null;
            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                Load(next);
            }
        }

        /// <summary>Runs Awake on each script that is on an active object for the first time.</summary>
        internal static void Wake()
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    b.Call("Awake");
                }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time => (float)Engine.time;
        public static float deltaTime => Engine.Step * timeScale;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static KeyCode? pressed, down;

        /// <summary>The host presses a key: it is down during the next frame.</summary>
        public static void Press(KeyCode key) => pressed = key;

        public static bool GetKeyDown(KeyCode key) => down == key;
    }

    /// <summary>Saved values, kept in a file (PlayerPrefs.txt, or the path in PLAYERPREFS_PATH) as on a device.</summary>
    public static class PlayerPrefs
    {
        static SortedDictionary<string, string> values;

        public static SortedDictionary<string, string> All
        {
            get
            {
                if (values == null)
                {
                    values = new SortedDictionary<string, string>();
                    if (File.Exists(Path))
                        foreach (string[] kv in File.ReadAllLines(Path).Select(l => l.Split('\t', 2)).Where(kv => kv.Length == 2))
                            values[kv[0]] = kv[1];
                }
                return values;
            }
        }

        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt";

        static void Set(string key, string value)
        {
            All[key] = value;
            File.WriteAllLines(Path, All.Select(kv => kv.Key + "\t" + kv.Value));
        }

        public static int GetInt(string key) => All.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        public static string GetString(string key) => All.TryGetValue(key, out string v) ? v : "";
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            All.Clear();
            File.Delete(Path);
        }
    }

    public static class Application
    {
        public static bool isEditor => false;
        public static void Quit() => Engine.quit = true;
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public static class Resources
    {
        /// <summary>Missing art: a blank GameObject named after the path.</summary>
        public static Object Load(string path) => new GameObject(path);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame, as Unity does.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}
