// Stand-in for Unity's player loop (Unity can't run here). Engine is the stand-in's own API for
// the host and the tests: Frame() runs one frame, Reset() clears every static state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        private static readonly List<Component> s_Fixed = new List<Component>();
        private static readonly List<Component> s_Update = new List<Component>();
        private static readonly List<Component> s_Late = new List<Component>();
        private static readonly List<Component> s_GUI = new List<Component>();
        private static List<Component> s_StartQueue = new List<Component>();
        private static List<Component> s_StartSpare = new List<Component>();
        private static List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static List<Coroutine> s_CoroutineSpare = new List<Coroutine>();
        private static readonly List<Object> s_DestroyQueue = new List<Object>();
        private static readonly List<KeyValuePair<double, Object>> s_TimedDestroys = new List<KeyValuePair<double, Object>>();
        private static readonly List<Exception> s_Exceptions = new List<Exception>();
        private static bool s_InFrame;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Raised after a scene's builder ran, with the scene name.</summary>
        public static event Action<string> SceneLoaded;

        /// <summary>Exceptions thrown by messages and coroutines; logged and passed over, as Unity does.</summary>
        public static IReadOnlyList<Exception> Exceptions => s_Exceptions;

        /// <summary>Every live GameObject of the scenes (inactive ones too, not prefabs), in creation order.</summary>
        public static IEnumerable<GameObject> Objects => SceneObjects();

        /// <summary>
        /// Runs one frame: input edges, time (1/60 s), Start, FixedUpdate as many times as the
        /// scaled clock allows, Update, coroutines, LateUpdate, OnGUI, end-of-frame coroutines,
        /// destroys, scene loads.
        /// </summary>
        public static void Frame()
        {
            s_InFrame = true;
            try
            {
                Time.BeginFrame();
                Input.BeginFrame();
                RunStarts();
                while (Time.BeginFixedStep())
                {
                    RunStarts();
                    RunPhase(s_Fixed, 0);
                    Time.EndFixedStep();
                    ProcessDestroys();
                }
                RunStarts();
                RunPhase(s_Update, 1);
                ProcessDestroys();
                ResumeCoroutines(false);
                ProcessDestroys();
                RunPhase(s_Late, 2);
                // OnGUI runs once per frame here and gets no GUI events; Unity calls it several
                // times a frame, once per event such as layout and repaint.
                RunPhase(s_GUI, 3);
                ProcessTimedDestroys();
                ProcessDestroys();
                ResumeCoroutines(true);
                ProcessDestroys();
                ScreenCapture.WritePending();
                SceneManager.ProcessLoads();
                ProcessDestroys();
                Compact();
            }
            finally
            {
                s_InFrame = false;
            }
        }

        /// <summary>Runs n frames, stopping early if the game asked to quit.</summary>
        public static void Frames(int n)
        {
            for (int i = 0; i < n && !QuitRequested; i++)
                Frame();
        }

        /// <summary>
        /// Turns a GameObject into a prefab root: it and its children leave the scene (no
        /// messages, not found, not ticked, kept across loads) while the root stays activeSelf,
        /// so copies made by Instantiate are active. Components added or children attached
        /// afterwards run no Awake; call it first (or build the template inactive).
        /// </summary>
        public static GameObject MakePrefab(GameObject root)
        {
            if (root.transform.parent != null)
                root.transform.SetParent(null, false);
            if (root.activeSelf)
                root.SetActive(false);
            root.m_IsPrefab = true;
            root.m_ActiveSelf = true;
            return root;
        }

        /// <summary>Clears every static state of the stand-in, so that tests can run one after another.</summary>
        public static void Reset()
        {
            s_GameObjects.Clear();
            s_Fixed.Clear();
            s_Update.Clear();
            s_Late.Clear();
            s_GUI.Clear();
            s_StartQueue.Clear();
            s_StartSpare.Clear();
            s_Coroutines.Clear();
            s_CoroutineSpare.Clear();
            s_DestroyQueue.Clear();
            s_TimedDestroys.Clear();
            s_Exceptions.Clear();
            s_InFrame = false;
            QuitRequested = false;
            SceneLoaded = null;
            Object.ResetIds();
            Time.Reset();
            Input.Reset();
            SceneManager.Reset();
            Application.Reset();
            Screen.Reset();
            Cursor.Reset();
            QualitySettings.Reset();
            ScreenCapture.Reset();
            Resources.Reset();
            Resetting?.Invoke();
        }

        /// <summary>For the other stand-ins' static state (registries, current selections ...), cleared by Reset.</summary>
        internal static event Action Resetting;

        internal static bool InFrame => s_InFrame;

        internal static void RaiseSceneLoaded(string name)
        {
            SceneLoaded?.Invoke(name);
        }

        // ---- registry ----

        internal static void RegisterGameObject(GameObject go)
        {
            s_GameObjects.Add(go);
        }

        internal static void RegisterComponent(Component c)
        {
            var m = Messages.For(c.GetType());
            c.m_Messages = m;
            if (m.FixedUpdate != null)
                s_Fixed.Add(c);
            if (m.Update != null)
                s_Update.Add(c);
            if (m.LateUpdate != null)
                s_Late.Add(c);
            if (m.OnGUI != null)
                s_GUI.Add(c);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            var list = s_GameObjects;
            for (int i = 0; i < list.Count; i++)
            {
                var go = list[i];
                if (!go.m_Destroyed && !IsInPrefab(go))
                    yield return go;
            }
        }

        internal static bool IsInPrefab(GameObject go)
        {
            return go.m_Transform.root.m_GameObject.m_IsPrefab;
        }

        internal static IEnumerable<Object> FindActive(Type type)
        {
            foreach (var go in SceneObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (type.IsInstanceOfType(go))
                    yield return go;
                else
                    foreach (var c in go.m_Components.ToArray())
                        if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                            yield return c;
            }
        }

        // ---- messages ----

        internal static void Call(Component c, MethodInfo method)
        {
            if (method == null)
                return;
            Action a;
            try
            {
                a = (Action)Delegate.CreateDelegate(typeof(Action), c, method);
            }
            catch (ArgumentException)
            {
                return;
            }
            Invoke(a);
        }

        internal static void Invoke(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }

        internal static void LogException(Exception e)
        {
            s_Exceptions.Add(e);
            Debug.LogException(e);
        }

        internal static void AwakeAndEnable(Component c)
        {
            var go = c.m_GameObject;
            var m = c.m_Messages ?? (c.m_Messages = Messages.For(c.GetType()));
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                if (m.NeedsStart && !c.m_Started && !c.m_StartQueued)
                {
                    c.m_StartQueued = true;
                    s_StartQueue.Add(c);
                }
                Call(c, m.Awake);
            }
            if (c.m_Destroyed || !go.activeInHierarchy)
                return;
            if (c.IsEnabledSelf && !c.m_EnableSent)
            {
                c.m_EnableSent = true;
                Call(c, m.OnEnable);
            }
        }

        private static void Disable(Component c)
        {
            if (c.m_EnableSent)
            {
                c.m_EnableSent = false;
                Call(c, c.m_Messages?.OnDisable);
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!b.m_Awoken || b.m_Destroyed || !b.m_GameObject.activeInHierarchy)
                return;
            if (b.enabled)
                AwakeAndEnable(b);
            else
                Disable(b);
        }

        internal static void PropagateActive(GameObject go, bool active)
        {
            if (active)
                Activate(go);
            else
                Deactivate(go);
        }

        private static void Activate(GameObject go)
        {
            foreach (var c in go.m_Components.ToArray())
            {
                if (!go.activeInHierarchy)
                    return;
                if (!(c is Transform) && !c.m_Destroyed)
                    AwakeAndEnable(c);
            }
            foreach (var child in go.m_Transform.m_Children.ToArray())
                if (child.m_GameObject.m_ActiveSelf && !child.m_GameObject.m_Destroyed)
                    Activate(child.m_GameObject);
        }

        private static void Deactivate(GameObject go)
        {
            foreach (var c in go.m_Components.ToArray())
            {
                if (c is Transform || c.m_Destroyed)
                    continue;
                Disable(c);
                if (c is MonoBehaviour mb)
                    mb.StopAllCoroutines();
            }
            foreach (var child in go.m_Transform.m_Children.ToArray())
                if (child.m_GameObject.m_ActiveSelf)
                    Deactivate(child.m_GameObject);
        }

        // ---- loop phases ----

        private static void RunStarts()
        {
            while (s_StartQueue.Count > 0)
            {
                var pending = s_StartQueue;
                s_StartQueue = s_StartSpare;
                s_StartSpare = pending;
                bool ran = false;
                for (int i = 0; i < pending.Count; i++)
                {
                    var c = pending[i];
                    if (c.m_Destroyed)
                    {
                        c.m_StartQueued = false;
                        continue;
                    }
                    if (!c.IsEnabledSelf || !c.m_GameObject.activeInHierarchy)
                    {
                        s_StartQueue.Add(c);
                        continue;
                    }
                    c.m_StartQueued = false;
                    c.m_Started = true;
                    ran = true;
                    Call(c, c.m_Messages.Start);
                }
                pending.Clear();
                if (!ran)
                    break;
            }
        }

        private static void RunPhase(List<Component> list, int phase)
        {
            int n = list.Count;
            for (int i = 0; i < n; i++)
            {
                var c = list[i];
                if (c.m_Destroyed || !c.m_Started || !c.IsEnabledSelf || !c.m_GameObject.activeInHierarchy)
                    continue;
                Action a;
                switch (phase)
                {
                    case 0:
                        a = c.m_FixedUpdateAction ?? (c.m_FixedUpdateAction = (Action)Delegate.CreateDelegate(typeof(Action), c, c.m_Messages.FixedUpdate));
                        break;
                    case 1:
                        a = c.m_UpdateAction ?? (c.m_UpdateAction = (Action)Delegate.CreateDelegate(typeof(Action), c, c.m_Messages.Update));
                        break;
                    case 2:
                        a = c.m_LateUpdateAction ?? (c.m_LateUpdateAction = (Action)Delegate.CreateDelegate(typeof(Action), c, c.m_Messages.LateUpdate));
                        break;
                    default:
                        a = c.m_OnGUIAction ?? (c.m_OnGUIAction = (Action)Delegate.CreateDelegate(typeof(Action), c, c.m_Messages.OnGUI));
                        break;
                }
                try
                {
                    a();
                }
                catch (Exception e)
                {
                    LogException(e);
                }
            }
        }

        // ---- coroutines ----

        internal static void AddCoroutine(Coroutine co)
        {
            s_Coroutines.Add(co);
        }

        private static bool CanResume(Coroutine co)
        {
            var owner = co.m_Owner;
            if (co.m_Done || owner.m_Destroyed || !owner.m_GameObject.activeInHierarchy)
            {
                co.m_Done = true;
                return false;
            }
            return true;
        }

        // endOfFrame false: after Update, resumes those that waited a frame (yield null) or whose
        // awaited coroutine / operation is done. endOfFrame true: resumes WaitForEndOfFrame.
        private static void ResumeCoroutines(bool endOfFrame)
        {
            if (s_Coroutines.Count == 0)
                return;
            var list = s_Coroutines;
            s_Coroutines = s_CoroutineSpare;
            s_CoroutineSpare = list;
            int frame = Time.frameCount;
            for (int i = 0; i < list.Count; i++)
            {
                var co = list[i];
                if (!CanResume(co))
                    continue;
                bool due = endOfFrame
                    ? co.m_Current is WaitForEndOfFrame
                    : !(co.m_Current is WaitForEndOfFrame) && co.m_StepFrame < frame && co.IsWaitOver();
                if (!due)
                {
                    s_Coroutines.Add(co);
                    continue;
                }
                co.Step();
                if (!co.m_Done)
                    s_Coroutines.Add(co);
            }
            list.Clear();
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (t > 0f)
            {
                s_TimedDestroys.Add(new KeyValuePair<double, Object>(Time.s_Time + t, obj));
                return;
            }
            if (obj is GameObject go)
            {
                if (go.m_DestroyPending)
                    return;
                go.m_DestroyPending = true;
            }
            else if (obj is Component c)
            {
                if (c is Transform)
                {
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    return;
                }
                if (c.m_DestroyPending)
                    return;
                c.m_DestroyPending = true;
            }
            s_DestroyQueue.Add(obj);
        }

        private static void ProcessTimedDestroys()
        {
            if (s_TimedDestroys.Count == 0)
                return;
            double now = Time.s_Time;
            for (int i = 0; i < s_TimedDestroys.Count; i++)
            {
                var entry = s_TimedDestroys[i];
                if (entry.Key <= now + 1e-9)
                {
                    s_TimedDestroys.RemoveAt(i--);
                    if (entry.Value)
                        ScheduleDestroy(entry.Value, 0f);
                }
            }
        }

        internal static void ProcessDestroys()
        {
            for (int i = 0; i < s_DestroyQueue.Count; i++)
            {
                var obj = s_DestroyQueue[i];
                if (!obj.m_Destroyed)
                    DestroyNow(obj);
            }
            s_DestroyQueue.Clear();
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
                return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    Deactivate(go);
                DestroyTree(go);
                var t = go.m_Transform;
                if (t.m_Parent != null)
                {
                    t.m_Parent.m_Children.Remove(t);
                    t.m_Parent = null;
                }
            }
            else if (obj is Component c)
            {
                if (c is Transform)
                    return;
                Disable(c);
                if (c is MonoBehaviour mb)
                    mb.StopAllCoroutines();
                if (c.m_Awoken)
                    Call(c, c.m_Messages?.OnDestroy);
                c.m_GameObject.m_Components.Remove(c);
                c.m_Destroyed = true;
            }
            else
                obj.m_Destroyed = true;
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (var c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb)
                    mb.StopAllCoroutines();
                if (c.m_Awoken && !(c is Transform))
                    Call(c, c.m_Messages?.OnDestroy);
            }
            foreach (var child in go.m_Transform.m_Children.ToArray())
                DestroyTree(child.m_GameObject);
            foreach (var c in go.m_Components)
                c.m_Destroyed = true;
            go.m_Destroyed = true;
        }

        // Destroys every scene root that is not kept by DontDestroyOnLoad (scene change).
        internal static void UnloadScene()
        {
            var roots = new List<GameObject>();
            foreach (var go in SceneObjects())
                if (go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad)
                    roots.Add(go);
            foreach (var go in roots)
                DestroyNow(go);
        }

        private static void Compact()
        {
            s_GameObjects.RemoveAll(g => g.m_Destroyed);
            s_Fixed.RemoveAll(c => c.m_Destroyed);
            s_Update.RemoveAll(c => c.m_Destroyed);
            s_Late.RemoveAll(c => c.m_Destroyed);
            s_GUI.RemoveAll(c => c.m_Destroyed);
        }
    }

    // Messages of one component type, found like Unity: by name, private ones too, the
    // most-derived declaration wins; methods only (a field may share the name).
    internal sealed class Messages
    {
        private static readonly Dictionary<Type, Messages> s_Cache = new Dictionary<Type, Messages>();

        public MethodInfo Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable, OnDestroy;
        public bool NeedsStart;

        /// <summary>
        /// Only these nine messages are looked up; Unity also sends others such as
        /// OnApplicationQuit, OnTriggerEnter, OnCollisionEnter and OnMouseDown, which nothing here
        /// looks up.
        /// </summary>
        public static Messages For(Type type)
        {
            if (s_Cache.TryGetValue(type, out var m))
                return m;
            m = new Messages
            {
                Awake = Find(type, "Awake"),
                OnEnable = Find(type, "OnEnable"),
                Start = Find(type, "Start"),
                FixedUpdate = Find(type, "FixedUpdate"),
                Update = Find(type, "Update"),
                LateUpdate = Find(type, "LateUpdate"),
                OnGUI = Find(type, "OnGUI"),
                OnDisable = Find(type, "OnDisable"),
                OnDestroy = Find(type, "OnDestroy"),
            };
            m.NeedsStart = m.Start != null || m.FixedUpdate != null || m.Update != null || m.LateUpdate != null || m.OnGUI != null;
            s_Cache[type] = m;
            return m;
        }

        /// <summary>
        /// Only void methods match, so an IEnumerator Start, which Unity runs as a coroutine, is
        /// not found here and never runs.
        /// </summary>
        private static MethodInfo Find(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (var method in t.GetMethods(flags))
                    if (method.Name == name && method.GetParameters().Length == 0 && !method.IsGenericMethodDefinition
                        && !method.IsAbstract && method.ReturnType == typeof(void))
                        return method;
            }
            return null;
        }
    }
}
