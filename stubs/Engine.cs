// Stand-in for the Unity engine's player loop, clock and scene loading, headless: one call of
// Engine.Frame is one frame of a fixed 0.02 s.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each frame advances time by exactly this step, unlike Unity, whose Time.time follows the
        /// real clock.
        /// </summary>
        public const double FrameTime = 0.02;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wakeAt;
            public int yieldFrame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static string pendingScene;

        public static int frameCount;
        public static string sceneName;
        public static bool quit;

        public static double time
        {
            get { return frameCount * FrameTime; }
        }

        /// <summary>
        /// Start for every active behaviour that has not started, in creation order; then
        /// FixedUpdate, Update, the coroutines, the end-of-frame destroys and a pending scene load.
        /// </summary>
        public static void Frame()
        {
            for (int i = 0; i < objects.Count; i++)
            {
                GameObject go = objects[i];
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null && !b.started && b.enabled && go.activeInHierarchy)
                    {
                        if (!b.awoken)
                        {
                            AwakeTree(go);
                        }
                        b.started = true;
                        Send(b, "Start");
                    }
                }
            }
            // FixedUpdate runs exactly once per frame here, whereas Unity may run it zero or
            // several times per frame depending on elapsed time.
            SendAll("FixedUpdate");
            SendAll("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (frameCount > r.yieldFrame && time + 1e-9 >= r.wakeAt)
                {
                    Advance(r);
                }
            }
            foreach (Object o in doomed.ToArray())
            {
                DestroyNow(o);
            }
            doomed.Clear();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject go in objects.ToArray())
                {
                    if ((object)go.transform.parent == null && !go.keep)
                    {
                        DestroyNow(go);
                    }
                }
                sceneName = scene;
                SceneManager.builders[scene]();
            }
            frameCount++;
        }

        /// <summary>
        /// Destroys every object, kept ones too, and rewinds the clock: a fresh start for a test.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                DestroyNow(go);
            }
            routines.Clear();
            doomed.Clear();
            pendingScene = null;
            sceneName = null;
            quit = false;
            frameCount = 0;
        }

        static void SendAll(string message)
        {
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null && b.started && b.enabled && !b.destroyed && go.activeInHierarchy)
                    {
                        Send(b, message);
                    }
                }
            }
        }

        static void Send(MonoBehaviour b, string message)
        {
            for (System.Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                if (m != null)
                {
                    try
                    {
                        m.Invoke(b, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.Log("Exception in " + b.GetType().Name + "." + message + ": " + e.InnerException);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Awake for each behaviour in the tree that is active in the hierarchy and not yet awake.
        /// </summary>
        internal static void AwakeTree(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.awoken && !b.destroyed)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                AwakeTree(child.gameObject);
            }
        }

        /// <summary>
        /// Runs the routine at once up to its first yield.
        /// </summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine();
            r.owner = owner;
            r.body = body;
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (System.Exception e)
            {
                Debug.Log("Exception in coroutine of " + r.owner.GetType().Name + ": " + e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.wakeAt = time + (wait == null ? 0 : wait.seconds);
            r.yieldFrame = frameCount;
        }

        /// <summary>
        /// A GameObject takes its children, components, coroutines and tweens with it.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
                go.transform.SetParent(null);
                objects.Remove(go);
            }
            else
            {
                Component c = (Component)obj;
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }
    }

    public static class Time
    {
        public static float time
        {
            get { return (float)Engine.time; }
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>
        /// max is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return min >= max ? min : generator.Next(min, max);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// This is a fixed 1280 by 720 that code can overwrite; in Unity, Screen.width and height
        /// are read-only and follow the actual window.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        /// <summary>
        /// The folder named by UNITY_PERSISTENT_DATA_PATH, else one in the user's data folder;
        /// made when missing.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                // Unity derives this folder from the company and product names, not from an
                // environment variable.
                string path = System.Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "cardgame");
                }
                System.IO.Directory.CreateDirectory(path);
                return path;
            }
        }

        public static RuntimePlatform platform
        {
            // This always reports LinuxPlayer, whereas Unity reports the platform the player
            // actually runs on.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static void Quit()
        {
            // This only raises the flag that Program's loops check; Unity's Application.Quit
            // closes the player.
            Engine.quit = true;
        }
    }

    /// <summary>
    /// Keeps its values in a small file in persistentDataPath; a missing key reads 0.
    /// </summary>
    public static class PlayerPrefs
    {
        static string FilePath
        {
            get { return System.IO.Path.Combine(Application.persistentDataPath, "playerprefs.txt"); }
        }

        static Dictionary<string, int> Load()
        {
            Dictionary<string, int> values = new Dictionary<string, int>();
            if (System.IO.File.Exists(FilePath))
            {
                foreach (string line in System.IO.File.ReadAllLines(FilePath))
                {
                    int cut = line.LastIndexOf('=');
                    values[line.Substring(0, cut)] = int.Parse(line.Substring(cut + 1));
                }
            }
            return values;
        }

        public static int GetInt(string key)
        {
            int value;
            Load().TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Load();
            values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            // The file is written on every SetInt, whereas Unity keeps changes in memory until
            // PlayerPrefs.Save or quit.
            System.IO.File.WriteAllLines(FilePath, lines);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The stand-in's build settings: the start registers a builder for each scene name.
        /// </summary>
        public static readonly Dictionary<string, System.Action> builders = new Dictionary<string, System.Action>();

        /// <summary>
        /// At the end of the frame every object not kept by DontDestroyOnLoad is destroyed and the
        /// named scene is built.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}
