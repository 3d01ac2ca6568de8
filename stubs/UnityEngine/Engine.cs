// Unity engine stand-in (plain replacement for UnityEngine.dll; see README).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    // Host API: the player loop, stepped at a fixed 0.02 s per frame.
    public static class Engine
    {
        public const float FixedStep = 0.02f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
        internal static int frame;              // incremented at the start of each Step
        internal static bool inEndOfFrame;

        public static IEnumerable<GameObject> Objects
        {
            get
            {
                var list = new List<GameObject>();
                foreach (GameObject r in roots) AddTree(r, list);
                return list;
            }
        }

        static void AddTree(GameObject g, List<GameObject> list)
        {
            list.Add(g);
            foreach (Transform t in g.transform.children) AddTree(t.go, list);
        }

        public static void Step()
        {
            frame++;
            Input.BeginFrame();
            StartPass();
            // FixedUpdate runs exactly once per Step while timeScale is above zero and never
            // otherwise; Unity instead runs it zero or more times per frame to keep pace with its
            // fixed timestep.
            if (Time.timeScale > 0)
            {
                Call("FixedUpdate");
                Physics.TriggerPass();
                StartPass();
            }
            Call("Update");
            ResumeCoroutines(false);
            Call("LateUpdate");
            ResumeCoroutines(true);
            for (int i = 0; i < pendingDestroy.Count; i++) DestroyNow(pendingDestroy[i]);
            pendingDestroy.Clear();
            Time.Advance();
        }

        // Stops early once Application.Quit has been called.
        public static void Run(float seconds)
        {
            int n = (int)Math.Round(seconds / FixedStep);
            for (int i = 0; i < n && !Application.quitRequested; i++) Step();
        }

        // Drops everything at once without messages; dropped objects then compare equal to null.
        public static void Reset()
        {
            foreach (GameObject g in Objects) MarkDestroyed(g);
            foreach (Object o in Resources.ClearAll()) if (o is GameObject g) MarkDestroyed(g); else if (o != null) o.isDestroyed = true;
            roots.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            frame = 0;
            Time.Reset();
            Input.Reset();
            Application.quitRequested = false;
            Physics.Reset();
        }

        static void MarkDestroyed(GameObject g)
        {
            foreach (Transform t in g.transform.children) MarkDestroyed(t.go);
            foreach (Component c in g.components) c.isDestroyed = true;
            g.isDestroyed = true;
        }

        static List<MonoBehaviour> ActiveBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in Objects)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        static bool Runnable(MonoBehaviour mb)
        {
            return !mb.isDestroyed && mb.awoken && mb.enabledValue && mb.go.activeInHierarchy;
        }

        static void StartPass()
        {
            foreach (MonoBehaviour mb in ActiveBehaviours())
                if (!mb.started && Runnable(mb))
                {
                    mb.started = true;
                    Send(mb, "Start", null);
                }
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour mb in ActiveBehaviours())
                if (mb.started && Runnable(mb)) Send(mb, message, null);
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            inEndOfFrame = endOfFrame;
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && co.Ready(endOfFrame)) co.Advance();
            coroutines.RemoveAll(c => c.done);
            inEndOfFrame = false;
        }

        // Finds a method by name on the type or its bases, private ones too.
        internal static MethodInfo FindMethod(Type type, string name)
        {
            lock (methodCache)
            {
                if (methodCache.TryGetValue((type, name), out MethodInfo m)) return m;
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.ContainsGenericParameters) { m = mi; break; }
                return methodCache[(type, name)] = m;
            }
        }

        internal static void Send(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return;
            try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (Exception e) { LogException(e); }
        }

        internal static void LogException(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static void Awaken(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            if (c is MonoBehaviour mb) Send(mb, "Awake", null);
            if (c is Behaviour b) UpdateEnabled(b);
        }

        internal static void UpdateEnabled(Behaviour b)
        {
            bool on = b.enabledValue && b.awoken && !b.isDestroyed && b.go != null && b.go.activeInHierarchy;
            if (on == b.enabledState) return;
            b.enabledState = on;
            if (b is MonoBehaviour mb) Send(mb, on ? "OnEnable" : "OnDisable", null);
        }

        // Brings the components of g and its descendants in line with their activeInHierarchy.
        internal static void Refresh(GameObject g)
        {
            bool now = g.activeInHierarchy;
            if (now != g.activeState)
            {
                g.activeState = now;
                foreach (Component c in g.components.ToArray())
                {
                    if (g.activeInHierarchy != now) break;
                    if (c.isDestroyed) continue;
                    if (now) Awaken(c);
                    if (c is Behaviour b) UpdateEnabled(b);
                    if (!now && c is MonoBehaviour mb) mb.StopAll();
                }
            }
            foreach (Transform t in g.transform.children.ToArray()) Refresh(t.go);
        }

        // Takes a tree out of the live scene without messages (Resources.Register).
        internal static void MakeAsset(GameObject g)
        {
            if (g.transform.parentValue != null) g.transform.parentValue.children.Remove(g.transform);
            g.transform.parentValue = null;
            roots.Remove(g);
            g.isAsset = true;
            Silence(g);
        }

        static void Silence(GameObject g)
        {
            g.activeState = false;
            foreach (Component c in g.components)
            {
                if (c is Behaviour b) b.enabledState = false;
                if (c is MonoBehaviour mb) mb.StopAll();
            }
            foreach (Transform t in g.transform.children) Silence(t.go);
        }

        internal static void QueueDestroy(Object obj)
        {
            if (obj) pendingDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.isDestroyed) return;
            if (obj is GameObject g)
            {
                Transform p = g.transform.parentValue;
                if (p != null) p.children.Remove(g.transform);
                else roots.Remove(g);
                g.transform.parentValue = null;
                DisableTree(g);
                DestroyTree(g);
            }
            else if (obj is Transform)
                Debug.LogError("Destroying the transform component is not permitted.");
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.enabledState)
                {
                    b.enabledState = false;
                    if (b is MonoBehaviour m) Send(m, "OnDisable", null);
                }
                DestroyComponent(c);
                c.go?.components.Remove(c);
            }
            else obj.isDestroyed = true;
        }

        static void DisableTree(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
                if (c is Behaviour b && b.enabledState)
                {
                    b.enabledState = false;
                    if (b is MonoBehaviour mb) Send(mb, "OnDisable", null);
                }
            foreach (Transform t in g.transform.children.ToArray()) DisableTree(t.go);
        }

        static void DestroyTree(GameObject g)
        {
            foreach (Component c in g.components.ToArray()) DestroyComponent(c);
            foreach (Transform t in g.transform.children.ToArray()) DestroyTree(t.go);
            g.isDestroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.isDestroyed) return;
            if (c is MonoBehaviour mb)
            {
                mb.StopAll();
                if (mb.awoken) Send(mb, "OnDestroy", null);
            }
            c.isDestroyed = true;
        }
    }

    public static class Time
    {
        internal static double timeValue;

        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// Always the fixed 0.02 s scaled by timeScale, so time advances by the same amount every
        /// Step; in Unity deltaTime follows the real time each frame took.
        /// </summary>
        public static float deltaTime { get { return Engine.FixedStep * timeScale; } }
        public static float time { get { return (float)timeValue; } }
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            timeValue += deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            timeValue = 0;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    // Host API: set the input before each Step.
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pendingDown = new HashSet<KeyCode>(), pendingUp = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static Touch[] currentTouches = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static int touchCount { get { return currentTouches.Length; } }
        public static Touch[] touches { get { return (Touch[])currentTouches.Clone(); } }

        public static bool GetKey(KeyCode key) { return held.Contains(key) || down.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static void Press(KeyCode key)
        {
            if (held.Add(key)) pendingDown.Add(key);
        }

        public static void Release(KeyCode key)
        {
            if (held.Remove(key)) pendingUp.Add(key);
        }

        // A present touch also holds Mouse0 and moves the mouse to the first touch, as on the device.
        public static void SetTouches(params Touch[] newTouches)
        {
            currentTouches = newTouches == null ? new Touch[0] : (Touch[])newTouches.Clone();
            if (currentTouches.Length > 0)
            {
                mousePosition = currentTouches[0].position;
                Press(KeyCode.Mouse0);
            }
            else Release(KeyCode.Mouse0);
        }

        internal static void BeginFrame()
        {
            down = new HashSet<KeyCode>(pendingDown);
            up = new HashSet<KeyCode>(pendingUp);
            pendingDown.Clear();
            pendingUp.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            pendingDown.Clear();
            pendingUp.Clear();
            down.Clear();
            up.Clear();
            currentTouches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16,
    }

    public static class Application
    {
        static string persistentPath, streamingPath;

        /// <summary>
        /// Settable here and Android unless changed; in Unity this property is read-only and
        /// reports the platform the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static bool quitRequested { get; set; }

        // Created on demand.
        public static string persistentDataPath
        {
            get
            {
                // Defaults to a "save" folder under the current working directory, created on each
                // read; Unity gives a fixed per-platform folder for the application.
                string p = persistentPath ?? Path.Combine(Directory.GetCurrentDirectory(), "save");
                Directory.CreateDirectory(p);
                return p;
            }
            set { persistentPath = value; }
        }

        public static string streamingAssetsPath
        {
            get { return streamingPath ?? Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets"); }
            set { streamingPath = value; }
        }

        /// <summary>
        /// Only sets a flag that Engine.Run checks between steps, so the process keeps running and
        /// Step still works; in a Unity player, Quit closes the application.
        /// </summary>
        public static void Quit() { quitRequested = true; }
    }

    public static class Debug
    {
        public static TextWriter Output { get; set; } = Console.Out;

        static void Write(string prefix, object message)
        {
            string text = prefix + (message == null ? "Null" : message.ToString());
            lock (typeof(Debug)) Output.WriteLine(text);
        }

        public static void Log(object message) { Write("", message); }
        public static void LogError(object message) { Write("Error: ", message); }
    }

    public static class Screen
    {
        /// <summary>
        /// Both sizes are settable and start at 960 by 640 here, while Unity's are read-only and
        /// report the real window or display.
        /// </summary>
        public static int width { get; set; } = 960;
        public static int height { get; set; } = 640;
    }

    public static class GUI
    {
        /// <summary>
        /// Never reports a click and draws nothing, and TextArea hands back the text unchanged; in
        /// Unity, Button returns true in the frame it is clicked and TextArea returns what the user
        /// typed.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
        public static string TextArea(Rect position, string text) { return text; }
    }

    /// <summary>
    /// An empty class with no members, unlike Unity's PlayerPrefs, which stores values through
    /// static methods such as SetInt and GetInt.
    /// </summary>
    public class PlayerPrefs { }
}
