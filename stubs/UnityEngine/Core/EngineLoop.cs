// Stand-in for Unity's player loop: EngineLoop.RunFrame() runs one frame; also Time and the message/coroutine/Invoke machinery.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        internal static float s_time, s_unscaledTime, s_deltaTime, s_unscaledDeltaTime;
        internal static int s_frameCount;
        static float s_timeScale = 1f;

        public static float time { get { return s_time; } }
        public static float deltaTime { get { return s_deltaTime; } }
        public static float unscaledTime { get { return s_unscaledTime; } }
        public static float unscaledDeltaTime { get { return s_unscaledDeltaTime; } }
        /// <summary>
        /// This returns deltaTime without smoothing, unlike Unity, which averages over recent
        /// frames.
        /// </summary>
        public static float smoothDeltaTime { get { return s_deltaTime; } }
        /// <summary>
        /// The setter ignores its value, so the frame length stays FixedDelta, unlike Unity, where
        /// setting this changes the fixed step.
        /// </summary>
        public static float fixedDeltaTime { get { return EngineLoop.FixedDelta; } set { } }
        public static float fixedTime { get { return s_time; } }
        /// <summary>
        /// This returns the same clock as time, unlike Unity, which counts from the last
        /// non-additive scene load.
        /// </summary>
        public static float timeSinceLevelLoad { get { return s_time; } }
        /// <summary>Frame-driven, like every clock here: unscaled time of the frames run so far.</summary>
        public static float realtimeSinceStartup { get { return s_unscaledTime; } }
        public static int frameCount { get { return s_frameCount; } }
        public static float timeScale
        {
            get { return s_timeScale; }
            set { s_timeScale = Math.Max(0f, value); }
        }

        internal static void Reset()
        {
            s_time = s_unscaledTime = s_deltaTime = s_unscaledDeltaTime = 0f;
            s_frameCount = 0;
            s_timeScale = 1f;
        }
    }

    /// <summary>
    /// The frame driver. RunFrame: time advances by FixedDelta (scaled by Time.timeScale), then
    /// Start of new behaviours, Update, Invoke timers, async operations, coroutines (null,
    /// WaitForSeconds, WaitUntil/While, nested ones, AsyncOperation), LateUpdate, OnGUI, WaitForEndOfFrame
    /// coroutines, and at last the Destroy calls that are due.
    /// </summary>
    public static class EngineLoop
    {
        /// <summary>Length of one frame in seconds.</summary>
        public static float FixedDelta = 1f / 30f;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        internal static List<GameObject> s_gameObjects = new List<GameObject>();
        static List<Behaviour> s_behaviours = new List<Behaviour>();
        static List<Coroutine> s_coroutines = new List<Coroutine>();
        static List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        internal static List<AsyncOperation> s_operations = new List<AsyncOperation>();
        static List<KeyValuePair<Object, float>> s_pendingDestroy = new List<KeyValuePair<Object, float>>();

        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float repeat;
        }

        public static void RunFrame()
        {
            Time.s_frameCount++;
            Time.s_unscaledDeltaTime = FixedDelta;
            Time.s_deltaTime = FixedDelta * Time.timeScale;
            Time.s_unscaledTime += Time.s_unscaledDeltaTime;
            Time.s_time += Time.s_deltaTime;

            RunStarts();
            foreach (Behaviour b in s_behaviours.ToArray())
            {
                if (b.m_started && b.isActiveAndEnabled) Call(b, Messages.Of(b).Update);
            }
            RunInvokes();
            foreach (AsyncOperation op in s_operations.ToArray())
            {
                try
                {
                    if (op.Tick()) s_operations.Remove(op);
                }
                catch (Exception e)
                {
                    s_operations.Remove(op);
                    Debug.LogException(e);
                }
            }
            RunCoroutines(false);
            foreach (Behaviour b in s_behaviours.ToArray())
            {
                if (b.m_started && b.isActiveAndEnabled) Call(b, Messages.Of(b).LateUpdate);
            }
            foreach (Behaviour b in s_behaviours.ToArray())
            {
                // OnGUI runs once per frame in this stub, unlike Unity, which calls it once for
                // each GUI event, at least for layout and repaint.
                if (b.m_started && b.isActiveAndEnabled) Call(b, Messages.Of(b).OnGUI);
            }
            RunCoroutines(true);
            RunDestroys();
        }

        /// <summary>Destroys every object and clears scenes, coroutines, invokes, time and the PlayerPrefs cache.</summary>
        public static void Reset()
        {
            foreach (GameObject root in SceneManager.AllRoots()) Object.DestroyImmediate(root);
            foreach (GameObject go in s_gameObjects.ToArray())
            {
                if (go.transform.parent == null) Object.DestroyImmediate(go);
            }
            s_gameObjects.Clear();
            s_behaviours.Clear();
            s_coroutines.Clear();
            s_invokes.Clear();
            s_operations.Clear();
            s_pendingDestroy.Clear();
            AssetBundle.UnloadAllAssetBundles(true);
            Resources.Reset();
            SceneManager.Reset();
            Time.Reset();
            PlayerPrefs.Reload();
            QuitRequested = false;
        }

        // ---- messages ----

        internal class Messages
        {
            static Dictionary<Type, Messages> s_cache = new Dictionary<Type, Messages>();
            /// <summary>
            /// No FixedUpdate is looked up here, so RunFrame never calls it, unlike Unity, which
            /// calls FixedUpdate on every fixed time step.
            /// </summary>
            public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, OnGUI, OnDisable, OnDestroy;
            public MethodInfo OnApplicationPause, OnApplicationFocus, OnApplicationQuit;
            public bool Any;

            public static Messages Of(Component c)
            {
                Type t = c.GetType();
                Messages m;
                if (!s_cache.TryGetValue(t, out m))
                {
                    m = new Messages();
                    m.Awake = Find(t, "Awake", 0);
                    m.OnEnable = Find(t, "OnEnable", 0);
                    m.Start = Find(t, "Start", 0);
                    m.Update = Find(t, "Update", 0);
                    m.LateUpdate = Find(t, "LateUpdate", 0);
                    m.OnGUI = Find(t, "OnGUI", 0);
                    m.OnDisable = Find(t, "OnDisable", 0);
                    m.OnDestroy = Find(t, "OnDestroy", 0);
                    m.OnApplicationPause = Find(t, "OnApplicationPause", 1);
                    m.OnApplicationFocus = Find(t, "OnApplicationFocus", 1);
                    m.OnApplicationQuit = Find(t, "OnApplicationQuit", 0);
                    s_cache[t] = m;
                }
                return m;
            }
        }

        // the most derived method of that name (any visibility) declared below the engine's own classes
        internal static MethodInfo Find(Type t, string name, int paramCount)
        {
            for (; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name == name && mi.GetParameters().Length == paramCount && !mi.IsGenericMethodDefinition) return mi;
                }
            }
            return null;
        }

        static object Call(Component c, MethodInfo mi, params object[] args)
        {
            if (mi == null) return null;
            try
            {
                return mi.Invoke(c, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, c);
            }
            catch (Exception e)
            {
                Debug.LogException(e, c);
            }
            return null;
        }

        internal static void ComponentAdded(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null) s_behaviours.Add(b);
            if (c.m_gameObject.activeInHierarchy) AwakeAndEnable(c);
        }

        internal static void ComponentRemoved(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null) return;
            s_behaviours.Remove(b);
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb != null)
            {
                StopAllCoroutines(mb);
                CancelInvoke(mb, null);
            }
        }

        static void AwakeAndEnable(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || b.m_destroyed || !b.m_gameObject.activeInHierarchy) return;
            Messages m = Messages.Of(b);
            if (!b.m_awoken)
            {
                b.m_awoken = true;
                Call(b, m.Awake);
            }
            if (b.m_enabled && !b.m_enabledState && !b.m_destroyed && b.m_gameObject.activeInHierarchy)
            {
                b.m_enabledState = true;
                Call(b, m.OnEnable);
            }
        }

        static void Disable(Behaviour b)
        {
            if (!b.m_enabledState) return;
            b.m_enabledState = false;
            Call(b, Messages.Of(b).OnDisable);
        }

        /// <summary>go became active in the hierarchy: Awake/OnEnable down its active subtree.</summary>
        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.m_components.ToArray()) AwakeAndEnable(c);
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                if (child.m_gameObject.m_activeSelf) Activate(child.m_gameObject);
            }
        }

        /// <summary>go left the active hierarchy: OnDisable down its subtree, its coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b == null) continue;
                Disable(b);
                if (b is MonoBehaviour) StopAllCoroutines((MonoBehaviour)b);
            }
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                if (child.m_gameObject.m_activeSelf) Deactivate(child.m_gameObject);
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.m_destroyed || b.m_gameObject == null || !b.m_gameObject.activeInHierarchy) return;
            if (b.m_enabled) AwakeAndEnable(b);
            else Disable(b);
        }

        internal static void DestroyMessages(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.m_awoken) Call(b, Messages.Of(b).OnDestroy);
            }
            foreach (Transform child in go.transform.m_children.ToArray()) DestroyMessages(child.m_gameObject);
        }

        internal static void DestroyComponentMessages(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null) return;
            Disable(b);
            if (b.m_awoken) Call(b, Messages.Of(b).OnDestroy);
        }

        static void RunStarts()
        {
            // behaviours added by a Start get theirs in the same pass
            for (int pass = 0; pass < 100; pass++)
            {
                bool any = false;
                foreach (Behaviour b in s_behaviours.ToArray())
                {
                    if (b.m_started || !b.isActiveAndEnabled) continue;
                    b.m_started = true;
                    any = true;
                    object r = Call(b, Messages.Of(b).Start);
                    IEnumerator e = r as IEnumerator;
                    if (e != null && b is MonoBehaviour) StartCoroutine((MonoBehaviour)b, e, null);
                }
                if (!any) break;
            }
        }

        internal static bool SendMessageTo(Component c, string methodName, object value)
        {
            MethodInfo mi = Find(c.GetType(), methodName, value == null ? 0 : 1);
            if (mi == null && value == null) mi = Find(c.GetType(), methodName, 1);
            if (mi == null) return false;
            Call(c, mi, mi.GetParameters().Length == 0 ? new object[0] : new object[] { value });
            return true;
        }

        /// <summary>OnApplicationPause/Focus/Quit to every active behaviour (for the host program).</summary>
        public static void SendApplicationMessage(string message, bool value)
        {
            foreach (Behaviour b in s_behaviours.ToArray())
            {
                if (!b.isActiveAndEnabled) continue;
                Messages m = Messages.Of(b);
                if (message == "OnApplicationPause") Call(b, m.OnApplicationPause, value);
                else if (message == "OnApplicationFocus") Call(b, m.OnApplicationFocus, value);
                else if (message == "OnApplicationQuit") Call(b, m.OnApplicationQuit);
            }
        }

        // ---- finding ----

        internal static IEnumerable<Object> FindLive(Type type, bool includeInactive)
        {
            foreach (GameObject go in s_gameObjects.ToArray())
            {
                if (go.m_destroyed || go.root.m_isTemplate) continue;
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) { yield return go; continue; }
                foreach (Component c in go.m_components.ToArray())
                {
                    if (!c.m_destroyed && type.IsInstanceOfType(c)) yield return c;
                }
            }
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
        }

        static void RunDestroys()
        {
            if (s_pendingDestroy.Count == 0) return;
            List<KeyValuePair<Object, float>> due = s_pendingDestroy.FindAll(p => p.Value <= Time.time);
            s_pendingDestroy.RemoveAll(p => p.Value <= Time.time);
            foreach (KeyValuePair<Object, float> p in due) Object.DestroyImmediate(p.Key);
        }

        // ---- coroutines ----

        internal static IEnumerator CallForEnumerator(MonoBehaviour mb, string methodName, object value)
        {
            MethodInfo mi = Find(mb.GetType(), methodName, value == null ? 0 : 1);
            if (mi == null && value == null) mi = Find(mb.GetType(), methodName, 1);
            if (mi == null || !typeof(IEnumerator).IsAssignableFrom(mi.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Call(mb, mi, mi.GetParameters().Length == 0 ? new object[0] : new object[] { value }) as IEnumerator;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.m_owner = owner;
            c.m_routine = routine;
            c.m_methodName = methodName;
            c.m_stack.Add(routine);
            s_coroutines.Add(c);
            Step(c);
            return c;
        }

        // runs the coroutine up to its next wait
        static void Step(Coroutine c)
        {
            c.m_resumeFrame = 0;
            c.m_resumeTime = -1f;
            c.m_endOfFrame = false;
            c.m_waitCoroutine = null;
            c.m_waitOperation = null;
            while (!c.m_done)
            {
                IEnumerator top = c.m_stack[c.m_stack.Count - 1];
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, c.m_owner);
                    Finish(c);
                    return;
                }
                if (c.m_done) return;
                if (!moved)
                {
                    c.m_stack.RemoveAt(c.m_stack.Count - 1);
                    if (c.m_stack.Count == 0)
                    {
                        Finish(c);
                        // coroutines waiting on this one go on in the same frame
                        foreach (Coroutine w in s_coroutines.ToArray())
                        {
                            if (w.m_waitCoroutine == c && !w.m_done) Step(w);
                        }
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is WaitForSeconds) { c.m_resumeTime = Time.time + ((WaitForSeconds)y).m_Seconds; return; }
                if (y is WaitForEndOfFrame) { c.m_endOfFrame = true; return; }
                if (y is Coroutine) { c.m_waitCoroutine = (Coroutine)y; return; }
                if (y is AsyncOperation) { c.m_waitOperation = (AsyncOperation)y; return; }
                if (y is IEnumerator)
                {
                    // nested routine (also CustomYieldInstruction): runs at once, the outer one resumes when it ends
                    c.m_stack.Add((IEnumerator)y);
                    continue;
                }
                // null, WaitForFixedUpdate and anything else: the next frame
                c.m_resumeFrame = Time.frameCount + 1;
                return;
            }
        }

        static void Finish(Coroutine c)
        {
            c.m_done = true;
            s_coroutines.Remove(c);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_coroutines.ToArray())
            {
                if (c.m_done) continue;
                if (c.m_owner == null) { Finish(c); continue; }
                if (endOfFrame != c.m_endOfFrame) continue;
                bool ready;
                if (c.m_endOfFrame) ready = true;
                else if (c.m_waitCoroutine != null) ready = c.m_waitCoroutine.m_done;
                else if (c.m_waitOperation != null) ready = c.m_waitOperation.isDone;
                else if (c.m_resumeTime >= 0f) ready = Time.time >= c.m_resumeTime;
                else ready = Time.frameCount >= c.m_resumeFrame;
                if (ready) Step(c);
            }
        }

        internal static void StopCoroutine(MonoBehaviour owner, Coroutine routine)
        {
            if (routine == null || routine.m_owner != owner) return;
            Finish(routine);
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in s_coroutines.ToArray())
            {
                if (c.m_owner == owner && c.m_routine == routine) Finish(c);
            }
        }

        // only coroutines started by name stop by name, as in Unity
        internal static void StopCoroutine(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in s_coroutines.ToArray())
            {
                if (c.m_owner == owner && c.m_methodName == methodName) Finish(c);
            }
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_coroutines.ToArray())
            {
                if (ReferenceEquals(c.m_owner, owner)) Finish(c);
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeat)
        {
            if (repeat >= 0f && repeat <= 0.00001f)
            {
                Debug.LogError("Invoke repeat rate has to be larger than 0.00001F");
                return;
            }
            InvokeEntry e = new InvokeEntry();
            e.owner = owner;
            e.method = methodName;
            e.time = Time.time + Math.Max(0f, time);
            e.repeat = repeat;
            s_invokes.Add(e);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string methodName)
        {
            s_invokes.RemoveAll(e => ReferenceEquals(e.owner, owner) && (methodName == null || e.method == methodName));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string methodName)
        {
            return s_invokes.Exists(e => ReferenceEquals(e.owner, owner) && (methodName == null || e.method == methodName));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_invokes.ToArray())
            {
                if (!s_invokes.Contains(e) || e.time > Time.time) continue;
                if (e.owner == null) { s_invokes.Remove(e); continue; }
                if (e.repeat > 0f) e.time += e.repeat;
                else s_invokes.Remove(e);
                MethodInfo mi = Find(e.owner.GetType(), e.method, 0);
                if (mi == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                    continue;
                }
                Call(e.owner, mi);
            }
        }
    }
}
