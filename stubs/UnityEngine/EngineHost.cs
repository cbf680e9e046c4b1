// Stand-in for the Unity engine: the player loop. EngineHost is the stand-in's own API (not Unity's):
// a host or a test drives frames with it and feeds pause/quit and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Frame advances Time, applies fed input and pending scene loads, then calls Start once for
    /// each awoken, active behaviour. It goes on to Update, the Updating hook, due invokes,
    /// coroutines, LateUpdate, OnGUI and end-of-frame coroutines. Last, it destroys queued objects
    /// whose time has passed and clears the frame's key-down state. Lifecycle methods are found by
    /// name through reflection and cached per type, name and argument count, and callback
    /// exceptions go to Report. A coroutine holds a stack of nested enumerators, stepped until one
    /// yields a wait object that Ready later checks.
    /// </summary>
    public static class EngineHost
    {
        /// <summary>Simulated seconds per frame (Time.deltaTime before timeScale).</summary>
        public static float DeltaTime = 1f / 30f;
        /// <summary>Set by Application.Quit() and RaiseQuit().</summary>
        public static bool QuitRequested;
        /// <summary>Exceptions thrown by engine callbacks and coroutines (logged, as Unity does).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        /// <summary>When true, callback exceptions are rethrown instead of only logged.</summary>
        public static bool ThrowExceptions;
        /// <summary>Hooks for other stand-ins: run each frame after Update, after LateUpdate, at end of frame; and on Reset.</summary>
        public static event Action Updating, LateUpdating, EndOfFrame, Resetting;

        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        class InvokeEntry { public MonoBehaviour Owner; public string Name; public float At; }
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static int s_InFlight;
        static readonly AutoResetEvent s_NetSignal = new AutoResetEvent(false);

        /// <summary>What will still happen by itself: running coroutines, one-shot invokes, web requests in flight.</summary>
        public static int Pending { get { return s_Coroutines.Count + s_Invokes.Count(i => !i.Owner.m_Destroyed) + Volatile.Read(ref s_InFlight); } }

        public static void Frame()
        {
            if (Volatile.Read(ref s_InFlight) > 0) s_NetSignal.WaitOne((int)(DeltaTime * 1000));
            Time.Advance(DeltaTime);
            Input.BeginFrame();
            SceneManagement.SceneManager.ProcessPending();
            foreach (var mb in s_Behaviours.ToArray())
            {
                if (mb.m_Started || !mb.m_Awoken || !mb.isActiveAndEnabled || mb.m_Destroyed) continue;
                mb.m_Started = true;
                var r = CallMethod(mb, "Start", null, false, true);
                var e = r as IEnumerator;
                if (e != null && mb.isActiveAndEnabled) StartCoroutine(mb, e, "Start");
            }
            // No FixedUpdate is called in this loop, unlike Unity's player loop.
            foreach (var mb in s_Behaviours.ToArray())
                if (mb.m_Started && !mb.m_Destroyed && mb.isActiveAndEnabled) CallMethod(mb, "Update", null, false);
            Raise(Updating);
            RunInvokes();
            RunCoroutines(false);
            foreach (var mb in s_Behaviours.ToArray())
                if (mb.m_Started && !mb.m_Destroyed && mb.isActiveAndEnabled) CallMethod(mb, "LateUpdate", null, false);
            Raise(LateUpdating);
            foreach (var mb in s_Behaviours.ToArray())
                if (mb.m_Started && !mb.m_Destroyed && mb.isActiveAndEnabled) CallMethod(mb, "OnGUI", null, false);
            RunCoroutines(true);
            Raise(EndOfFrame);
            foreach (var d in s_DestroyQueue.ToArray())
                if (d.Value <= Time.time) { s_DestroyQueue.Remove(d); Object.DestroyNow(d.Key); }
            Input.EndFrame();
        }

        public static void RunFrames(int n) { for (int i = 0; i < n; i++) Frame(); }

        /// <summary>Runs frames until cond() holds (checked before each frame); false if maxFrames ran out.</summary>
        public static bool RunUntil(Func<bool> cond, int maxFrames = 10000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (cond()) return true;
                Frame();
            }
            return cond();
        }

        /// <summary>Destroys every object, clears scenes, coroutines, invokes, input, PlayerPrefs cache; time back to 0.</summary>
        public static void Reset()
        {
            for (int pass = 0; pass < 3; pass++) // again for objects that OnDestroy handlers made (a singleton asked for)
                foreach (var go in GameObject.s_All.ToArray())
                    if (go.transform.parent == null) Safe(() => Object.DestroyNow(go));
            GameObject.s_All.Clear();
            s_Behaviours.Clear(); s_Coroutines.Clear(); s_DestroyQueue.Clear(); s_Invokes.Clear();
            Exceptions.Clear();
            QuitRequested = false;
            Time.ResetTime();
            Input.ResetInput();
            Screen.ResetScreen();
            PlayerPrefs.DropCache();
            Resources.DropCache();
            AssetBundle.UnloadAll();
            SceneManagement.SceneManager.ResetScenes();
            Application.ResetApp();
            Raise(Resetting);
        }

        public static void RaisePause(bool paused) { Broadcast("OnApplicationPause", paused); }
        public static void RaiseQuit() { Broadcast("OnApplicationQuit", null); QuitRequested = true; }

        // ---- input feeding (see Input) ----
        /// <summary>Key down in the next frame, up in the frame after.</summary>
        public static void PressKey(KeyCode key) { Input.Feed(key, true); Input.m_ReleaseNext.Add(key); }
        public static void SetMouseButton(int button, bool down) { Input.Feed(KeyCode.Mouse0 + button, down); }
        public static void SetTouches(params Touch[] touches) { Input.m_Touches = touches ?? new Touch[0]; }
        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

        static void Broadcast(string method, object arg)
        {
            foreach (var mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.isActiveAndEnabled) CallMethod(mb, method, arg, true);
        }

        static void Raise(Action a) { if (a != null) Safe(a); }

        static void Safe(Action a)
        {
            try { a(); }
            catch (Exception e) { Report(e); }
        }

        static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Exceptions.Add(e);
            Debug.LogException(e);
            if (ThrowExceptions) throw e;
        }

        // ---- registry / reflection ----
        internal static void Register(MonoBehaviour mb) { s_Behaviours.Add(mb); }
        internal static void Unregister(MonoBehaviour mb)
        {
            s_Behaviours.Remove(mb);
            StopCoroutines(mb, null);
            s_Invokes.RemoveAll(i => i.Owner == (object)mb);
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (obj.m_DestroyQueued && delay <= 0f && s_DestroyQueue.Any(d => ReferenceEquals(d.Key, obj) && d.Value <= Time.time)) return;
            obj.m_DestroyQueued = true;
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, delay <= 0f ? Time.time : Time.time + delay));
        }

        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            string key = type.FullName + ":" + name + ":" + argc;
            MethodInfo m;
            if (s_Methods.TryGetValue(key, out m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == argc && !mi.IsGenericMethodDefinition) { m = mi; break; }
            s_Methods[key] = m;
            return m;
        }

        /// <summary>Calls a lifecycle or message method by name (0 args, or 1 when sendArg and it takes one). True if found.</summary>
        internal static bool CallMethod(object target, string name, object arg, bool sendArg)
        {
            object r;
            return TryCall(target, name, arg, sendArg, out r);
        }

        static object CallMethod(object target, string name, object arg, bool sendArg, bool wantResult)
        {
            object r;
            TryCall(target, name, arg, sendArg, out r);
            return r;
        }

        static bool TryCall(object target, string name, object arg, bool sendArg, out object result)
        {
            result = null;
            var type = target.GetType();
            MethodInfo m = sendArg ? FindMethod(type, name, 1) : null;
            object[] args = null;
            if (m != null) args = new[] { arg };
            else m = FindMethod(type, name, 0);
            if (m == null) return false;
            try { result = m.Invoke(target, args); }
            catch (Exception e) { Report(e); }
            return true;
        }

        // ---- invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string name, float time)
        {
            s_Invokes.Add(new InvokeEntry { Owner = mb, Name = name, At = Time.time + time });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string name) { s_Invokes.RemoveAll(i => i.Owner == (object)mb && (name == null || i.Name == name)); }

        static void RunInvokes()
        {
            foreach (var inv in s_Invokes.ToArray())
            {
                if (inv.At > Time.time || !s_Invokes.Contains(inv)) continue;
                s_Invokes.Remove(inv);
                if (inv.Owner.m_Destroyed) continue;
                CallMethod(inv.Owner, inv.Name, null, false);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (owner.m_Destroyed || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner, m_Root = routine, m_Method = method };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var co in s_Coroutines.ToArray())
                if (co.m_Owner == (object)owner && (which == null || which(co))) Finish(co);
        }

        static void Finish(Coroutine co) { co.m_Done = true; s_Coroutines.Remove(co); }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy) { Finish(co); continue; }
                if (Ready(co, endOfFrame)) Step(co);
            }
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            var w = co.m_Wait;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (Time.frameCount <= co.m_YieldFrame && !(w is Coroutine || w is AsyncOperation || w is CustomYieldInstruction)) return false;
            if (w is WaitForSeconds) return Time.time >= co.m_ResumeAt;
            var c = w as Coroutine;
            if (c != null) return c.m_Done;
            var op = w as AsyncOperation;
            if (op != null) return op.isDone;
            var cy = w as CustomYieldInstruction;
            if (cy != null)
            {
                try { return !cy.keepWaiting; }
                catch (Exception e) { Report(e); Finish(co); return false; }
            }
            return true;
        }

        static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                var top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Finish(co); Report(e); return; }
                if (co.m_Done) return;
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator && !(y is CustomYieldInstruction)) { co.m_Stack.Push((IEnumerator)y); continue; }
                co.m_Wait = y;
                co.m_YieldFrame = Time.frameCount;
                var ws = y as WaitForSeconds;
                if (ws != null) co.m_ResumeAt = Time.time + ws.m_Seconds;
                return;
            }
        }

        // ---- network bookkeeping (WWW): a frame waits at most one DeltaTime for them ----
        internal static void NetStarted() { Interlocked.Increment(ref s_InFlight); }
        internal static void NetFinished() { Interlocked.Decrement(ref s_InFlight); s_NetSignal.Set(); }
    }
}
