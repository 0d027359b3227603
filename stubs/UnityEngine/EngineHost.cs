// Stand-in for the Unity engine's player loop, scene loading, time and input. The host (the
// example or a test) registers one builder per build index, loads a scene, runs frames of fixed
// length and presses keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>
        /// Frames last a fixed 1/64 s, unlike Unity, where frame time follows the device's frame
        /// rate.
        /// </summary>
        public const float FrameTime = 1f / 64;

        internal class Invocation
        {
            public readonly MonoBehaviour owner; public readonly string method; public readonly double at;
            public Invocation(MonoBehaviour owner, string method, double at) { this.owner = owner; this.method = method; this.at = at; }
        }

        internal class Routine
        {
            public MonoBehaviour owner; public IEnumerator body; public double wakeAt; public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static double now;
        internal static Scene active;
        static int? pending;
        static int frameCount;

        public static void AddScene(int buildIndex, string name, Action build) { scenes[buildIndex] = (name, build); }

        internal static void Request(int buildIndex) { pending = buildIndex; }
        internal static void Request(string name) { pending = scenes.First(s => s.Value.name == name).Key; }

        /// <summary>Destroys the loaded scene's objects, with their coroutines and invokes, and builds the scene at that build index.</summary>
        public static void Load(int buildIndex)
        {
            pending = null;
            // Objects are dropped with no OnDisable or OnDestroy call, and none survives the load.
            // Unity, by contrast, calls OnDestroy and keeps objects marked DontDestroyOnLoad.
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            active = new Scene(scenes[buildIndex].name, buildIndex);
            scenes[buildIndex].build();
        }

        /// <summary>GetKeyDown answers true for this key during the next frame.</summary>
        public static void PressKey(KeyCode key) { pressed.Add(key); }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
        }

        /// <summary>A requested load, then Start, Update, due coroutines and due invokes.</summary>
        public static void Frame()
        {
            if (pending.HasValue) Load(pending.Value);
            frameCount++;
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            foreach (MonoBehaviour b in Live())
            {
                if (b.started || !Runs(b)) continue;
                b.started = true;
                if (Call(b, "Start", null) is IEnumerator body) Resume(new Routine { owner = b, body = body });
            }
            foreach (MonoBehaviour b in Live()) if (b.started && Runs(b)) Call(b, "Update", null);
            foreach (Routine r in routines.ToArray())
            {
                if (r.frame < frameCount && now >= r.wakeAt && routines.Remove(r)) Resume(r);
            }
            foreach (Invocation i in invokes.Where(i => now >= i.at).ToArray())
            {
                if (invokes.Remove(i)) Call(i.owner, i.method, null);
            }
        }

        /// <summary>Sends OnApplicationQuit to the behaviours of the active objects.</summary>
        internal static void Quit()
        {
            foreach (MonoBehaviour b in Live()) if (Runs(b)) Call(b, "OnApplicationQuit", null);
        }

        static MonoBehaviour[] Live() { return objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray(); }
        static bool Runs(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

        static void Resume(Routine r)
        {
            if (!r.body.MoveNext()) return;
            r.frame = frameCount;
            // Any yielded value other than WaitForSeconds, a nested coroutine included, resumes
            // one frame later. Unity instead waits for a nested coroutine to finish.
            r.wakeAt = r.body.Current is WaitForSeconds wait ? now + wait.seconds : now;
            routines.Add(r);
        }

        internal static void Awaken(MonoBehaviour b)
        {
            if (b.awoken || !b.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Call(b, "Awake", null);
        }

        /// <summary>Calls a method by name, private ones too, with the argument if one is given.</summary>
        internal static object Call(object target, string method, object arg)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != method || m.GetParameters().Length != (arg == null ? 0 : 1)) continue;
                    try { return m.Invoke(target, arg == null ? null : new[] { arg }); }
                    catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                }
            }
            return null;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)EngineHost.now; } }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return EngineHost.down.Contains(key); }
    }

    public enum KeyCode { LeftArrow, RightArrow }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
