// Stand-in for the Unity engine's player loop: the scene, Awake/OnEnable/Start/Update/FixedUpdate/
// LateUpdate/OnDisable/OnDestroy, Invoke, coroutines, SendMessage and end-of-frame Destroy.
// Frames are 1/60 s of game time and follow no clock, so runs repeat exactly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime;
        /// <summary>
        /// Unity's default fixed timestep is 0.02 s, but this stub uses 1/60 s, the same length as
        /// one frame.
        /// </summary>
        public static float fixedDeltaTime = 1f / 60f;
        public static int frameCount;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal bool done;
        internal int waitFrame;
    }
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float s) { seconds = s; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    /// <summary>The engine's part: holds the scene and runs frames. Not a Unity type.</summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        /// <summary>Run once a frame after Update (LeanTween and the ad stand-in hook in here).</summary>
        public static event Action OnFrame;
        /// <summary>Exceptions thrown by scripts; Unity logs them and goes on, and so does this.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        class Invocation { public MonoBehaviour mb; public string method; public float at; }

        public static IEnumerable<GameObject> Roots => roots.ToArray();
        public static IEnumerable<GameObject> AllObjects()
        {
            var list = new List<GameObject>();
            foreach (var r in roots.ToArray()) Walk(r.transform, list);
            return list;
        }
        static void Walk(Transform t, List<GameObject> list)
        {
            if (t.destroyed) return;
            list.Add(t.gameObject);
            foreach (var c in t.children.ToArray()) Walk(c, list);
        }

        /// <summary>Clears the scene and the clock, for a fresh start in the same process.</summary>
        public static void Reset()
        {
            roots.Clear(); live.Clear(); doomed.Clear(); invokes.Clear(); routines.Clear(); Errors.Clear();
            Time.time = Time.deltaTime = 0; Time.frameCount = 0;
            Input.Reset();
            LeanTween.Clear();
            Tencent.GDT.AdLoader.Clear();
            Resources.Clear();
        }

        internal static MethodInfo FindMethod(Type t, string name, int args)
        {
            if (methods.TryGetValue((t, name, args), out var mi)) return mi;
            for (var b = t; b != null && b != typeof(MonoBehaviour) && b != typeof(object); b = b.BaseType)
            {
                mi = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && (args < 0 || m.GetParameters().Length == args));
                if (mi != null) break;
            }
            methods[(t, name, args)] = mi;
            return mi;
        }

        static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Errors.Add(e);
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static object Run(MonoBehaviour mb, MethodInfo mi, object[] args)
        {
            try
            {
                var r = mi.Invoke(mb, args);
                if (r is IEnumerator e) StartCoroutine(mb, e);
                return r;
            }
            catch (Exception e) { Report(e); return null; }
        }

        internal static void Call(MonoBehaviour mb, string name)
        {
            var mi = FindMethod(mb.GetType(), name, 0);
            if (mi != null) Run(mb, mi, null);
        }

        /// <summary>Calls the named method with one argument on every script of the object.</summary>
        public static void Call(GameObject go, string name, object arg)
        {
            foreach (var mb in go.GetComponents<MonoBehaviour>())
            {
                var mi = FindMethod(mb.GetType(), name, 1);
                if (mi != null) Run(mb, mi, new[] { arg });
                else if ((mi = FindMethod(mb.GetType(), name, 0)) != null) Run(mb, mi, null);
            }
        }

        internal static void Send(GameObject go, string name, object arg, bool hasArg)
        {
            if (!go.activeInHierarchy) return;
            foreach (var mb in go.GetComponents<MonoBehaviour>())
            {
                var mi = hasArg ? FindMethod(mb.GetType(), name, 1) : null;
                if (mi != null) { Run(mb, mi, new[] { arg }); continue; }
                mi = FindMethod(mb.GetType(), name, 0);
                if (mi != null) Run(mb, mi, null);
            }
        }

        internal static void Awaken(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.awoken) return;
            mb.awoken = true;
            live.Add(mb);
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool now)
        {
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.destroyed) continue;
                if (now) { if (!mb.awoken) Awaken(mb); else if (mb.enabled) Call(mb, "OnEnable"); }
                else if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
            }
            foreach (var ch in go.transform.children.ToArray())
                if (ch.gameObject.active) ActiveChanged(ch.gameObject, now);
        }

        /// <summary>Wakes the scripts of an object that has just entered the scene.</summary>
        internal static void Enter(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray()) if (!c.destroyed) Awaken(c);
            foreach (var ch in go.transform.children.ToArray()) Enter(ch.gameObject);
        }

        internal static void DestroyLater(Object obj, float t)
        {
            doomed.Add((obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var ch in go.transform.children.ToArray()) DestroyNow(ch.gameObject);
                bool act = go.activeInHierarchy;
                foreach (var c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.awoken)
                    {
                        if (act && mb.enabled) Call(mb, "OnDisable");
                        Call(mb, "OnDestroy");
                    }
                    c.destroyed = true;
                    if (c is MonoBehaviour m2) live.Remove(m2);
                }
                if (go.transform._parent != null) go.transform._parent.children.Remove(go.transform);
                else roots.Remove(go);
                go.destroyed = true;
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.isActiveAndEnabled) Call(mb, "OnDisable");
                    Call(mb, "OnDestroy");
                    live.Remove(mb);
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float t)
            => invokes.Add(new Invocation { mb = mb, method = method, at = Time.time + t });

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator e)
        {
            var co = new Coroutine { owner = mb };
            co.stack.Push(e);
            routines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.wait = null;
            while (co.stack.Count > 0)
            {
                var e = co.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Report(ex); more = false; co.stack.Clear(); }
                if (!more) { co.stack.Pop(); continue; }
                var y = e.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                // A WaitForFixedUpdate has no case of its own in Due. Like null or any other
                // yield, it resumes in the next frame's coroutine pass after Update, whereas Unity
                // resumes it right after the physics step.
                if (y is WaitForSeconds w) co.wait = Time.time + w.seconds;
                else co.wait = y ?? (object)"frame";
                co.waitFrame = Time.frameCount;
                return;
            }
            co.done = true;
            routines.Remove(co);
        }

        static bool Due(Coroutine co, bool endOfFrame)
        {
            if (co.done) return false;
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; routines.Remove(co); return false; }
            switch (co.wait)
            {
                case WaitForEndOfFrame _: return endOfFrame;
                case float at: return !endOfFrame && Time.time >= at - 1e-5f;
                case Coroutine other: return !endOfFrame && other.done;
                default: return !endOfFrame && co.waitFrame < Time.frameCount;
            }
        }

        static IEnumerable<MonoBehaviour> Active() => live.ToArray().Where(m => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy);

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            // Scripts that come to life while others start also start before this frame's Update.
            for (bool more = true; more;)
            {
                more = false;
                foreach (var mb in Active()) if (!mb.started && !mb.destroyed && mb.isActiveAndEnabled) { mb.started = true; more = true; Call(mb, "Start"); }
            }
            // FixedUpdate runs exactly once per frame here, always before Update. Unity runs it
            // zero or more times a frame, as many as are needed to keep pace with the fixed
            // timestep.
            foreach (var mb in Active()) if (mb.started) Call(mb, "FixedUpdate");
            Physics.Step();
            // The newest scripts update first; Unity promises no order between scripts.
            foreach (var mb in Active().Reverse()) if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, "Update");
            foreach (var inv in invokes.ToArray())
            {
                if (Time.time < inv.at - 1e-5f) continue;
                invokes.Remove(inv);
                if (inv.mb.destroyed) continue;
                var mi = FindMethod(inv.mb.GetType(), inv.method, 0);
                if (mi != null) Run(inv.mb, mi, null);
                else Debug.LogError("Trying to Invoke method: " + inv.mb.GetType().Name + "." + inv.method + " couldn't be called.");
            }
            foreach (var co in routines.ToArray()) if (Due(co, false)) Step(co);
            OnFrame?.Invoke();
            foreach (var mb in Active()) if (mb.started) Call(mb, "LateUpdate");
            foreach (var co in routines.ToArray()) if (Due(co, true)) Step(co);
            foreach (var d in doomed.ToArray())
                if (Time.time >= d.at - 1e-5f) { doomed.Remove(d); DestroyNow(d.obj); }
        }

        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < n; i++) Frame();
        }
    }
}
