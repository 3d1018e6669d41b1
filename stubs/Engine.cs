// Stand-in for the Unity engine's player loop and services (UnityEngine), which no package
// registry serves. The host (example/ or a test) gives the scene list and a scene builder, then
// plays frames: Start, Update, due Invokes and coroutines, Destroys, then a requested scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string method;
            public double due;
            public int frame;
        }

        static string[] sceneNames = new string[0];
        static Action<string> sceneBuilder;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int frameCount;
        internal static double clock;
        internal static string sceneToLoad;
        internal static bool quit;
        internal static readonly List<Object> destroyed = new List<Object>();

        /// <summary>
        /// Starts a new run: no objects, time 0, timeScale 1, no stored prefs; with a builder, the
        /// first scene of the list is built at once.
        /// </summary>
        public static void Reset(string[] scenes = null, Action<string> builder = null)
        {
            Unload();
            destroyed.Clear();
            PlayerPrefs.values.Clear();
            Input.heldKeys.Clear();
            sceneNames = scenes ?? new string[0];
            sceneBuilder = builder;
            clock = 0;
            frameCount = 0;
            sceneToLoad = null;
            quit = false;
            Time.timeScale = 1;
            AudioListener.pause = false;
            Application.loadedLevelName = null;
            if (builder != null && sceneNames.Length > 0)
                Load(sceneNames[0]);
        }

        /// <summary>Plays frames of 0.02 s (50 a second) for the given span; false once the game has quit.</summary>
        public static bool Play(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.02); i++)
                if (!Frame(0.02f))
                    return false;
            return true;
        }

        /// <summary>Plays one frame of the given length; false once the game has quit.</summary>
        public static bool Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject g in GameObject.all.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour)
                        behaviours.Add((MonoBehaviour)c);
            foreach (MonoBehaviour b in behaviours)
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start", new object[0]);
                }
            foreach (MonoBehaviour b in behaviours)
                if (b.started && Runs(b))
                    Call(b, "Update", new object[0]);
            foreach (Routine r in routines.ToArray())
                if (r.frame <= frameCount && r.due <= clock + 1e-5)
                {
                    routines.Remove(r);
                    if (r.owner.gameObject.destroyed || (r.body != null && !r.owner.gameObject.activeInHierarchy))
                        continue;
                    if (r.body != null)
                        Step(r);
                    else
                        Call(r.owner, r.method, new object[0]);
                }
            // Only destroyed GameObjects are removed here. Destroy on a component leaves it in
            // place, while Unity removes that component.
            foreach (Object obj in destroyed.ToArray())
                if (obj is GameObject)
                    Remove((GameObject)obj);
            destroyed.Clear();
            if (sceneToLoad != null)
            {
                Unload();
                Load(sceneToLoad);
            }
            return !quit;
        }

        internal static string SceneName(int index)
        {
            return sceneNames[index];
        }

        /// <summary>Every object of the scene removed, with its pending Invokes and coroutines.</summary>
        static void Unload()
        {
            foreach (GameObject g in GameObject.all)
                g.destroyed = true;
            GameObject.all.Clear();
            routines.Clear();
        }

        static void Load(string scene)
        {
            sceneToLoad = null;
            Application.loadedLevelName = scene;
            if (sceneBuilder != null)
                sceneBuilder(scene);
        }

        static bool Runs(MonoBehaviour b)
        {
            return b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy && b.gameObject.components.Contains(b);
        }

        static void Remove(GameObject g)
        {
            g.destroyed = true;
            GameObject.all.Remove(g);
            while (g.transform.childCount > 0)
                Remove(g.transform.GetChild(0).gameObject);
            g.transform.parent = null;
        }

        /// <summary>Calls the method, whatever its access, if the behaviour has one with that many parameters.</summary>
        internal static void Call(MonoBehaviour b, string name, object[] args)
        {
            string key = b.GetType().FullName + "." + name + "/" + args.Length;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = b.GetType(); t != null && method == null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length == args.Length)
                            method = m;
                methods[key] = method;
            }
            // A missing method is skipped silently, also for SendMessage. In Unity, SendMessage by
            // default logs an error when no receiver has the method.
            if (method == null)
                return;
            IEnumerator routine = method.Invoke(b, args) as IEnumerator;
            if (routine != null)
                StartCoroutine(b, routine);
        }

        /// <summary>Runs the coroutine to its first yield now, as Unity does.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
        }

        internal static void Schedule(MonoBehaviour owner, IEnumerator body, string method, float seconds)
        {
            routines.Add(new Routine { owner = owner, body = body, method = method, due = clock + seconds, frame = frameCount + 1 });
        }

        static void Step(Routine r)
        {
            if (!r.body.MoveNext())
                return;
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds waits just one frame here, while Unity
            // waits out a nested coroutine or other yield instruction.
            Schedule(r.owner, r.body, null, wait == null ? 0 : wait.seconds);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>Both deltaTime and time are scaled by timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Engine.clock; } }
        public static float timeScale = 1;
    }

    public static class Input
    {
        /// <summary>Set by the host.</summary>
        public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key)
        {
            return heldKeys.Contains(key);
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    /// <summary>Kept for the run only.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public class AsyncOperation
    {
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static string loadedLevelName { get; internal set; }

        /// <summary>The load is done at the frame's end.</summary>
        public static void LoadLevel(string name)
        {
            Engine.sceneToLoad = name;
        }

        public static void LoadLevel(int index)
        {
            LoadLevel(Engine.SceneName(index));
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            // Loads at the frame's end like LoadLevel, and the AsyncOperation returned has no
            // members, while Unity loads in the background over several frames.
            LoadLevel(name);
            return new AsyncOperation();
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    /// <summary>A device: vibrating only prints a line.</summary>
    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.WriteLine("Handheld: vibrate");
        }
    }
}
