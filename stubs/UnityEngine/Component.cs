// Stand-in for Unity's Component, Behaviour and MonoBehaviour (Unity can't run here).
// The messages (Awake, Start, Update ...) are found by reflection and called by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Component also offers tag, CompareTag, GetComponentInChildren, GetComponentInParent
    /// and SendMessage; this one has none of them.
    /// </summary>
    public class Component : Object
    {
        [ThreadStatic] private static GameObject s_Owner;

        internal GameObject m_GameObject;
        // Lifecycle state kept by Engine.
        internal bool m_Awoken;
        internal bool m_EnableSent;     // OnEnable ran and OnDisable has not
        internal bool m_Started;
        internal bool m_StartQueued;
        internal bool m_DestroyPending;
        internal Messages m_Messages;
        internal Action m_FixedUpdateAction, m_UpdateAction, m_LateUpdateAction, m_OnGUIAction;

        public Component()
        {
            m_GameObject = s_Owner;
        }

        internal static Component Create(Type type, GameObject owner)
        {
            var saved = s_Owner;
            s_Owner = owner;
            try
            {
                var c = (Component)Activator.CreateInstance(type, true);
                c.m_GameObject = owner;
                return c;
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                s_Owner = saved;
            }
        }

        internal void Attach(GameObject owner)
        {
            m_GameObject = owner;
        }

        public GameObject gameObject => m_GameObject;

        public Transform transform => m_GameObject.m_Transform;

        public override string name
        {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return m_GameObject.GetComponents<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_GameObject.GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return m_GameObject.GetComponentsInChildren<T>(includeInactive);
        }

        // A component takes part in the loop when its object is active and, for a Behaviour,
        // when it is enabled.
        internal virtual bool IsEnabledSelf => true;
    }

    public class Behaviour : Component
    {
        private bool m_EnabledSelf = true;

        public bool enabled
        {
            get { return m_EnabledSelf; }
            set
            {
                if (m_EnabledSelf == value)
                    return;
                m_EnabledSelf = value;
                Engine.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled => m_EnabledSelf && m_GameObject != null && m_GameObject.activeInHierarchy;

        internal override bool IsEnabledSelf => m_EnabledSelf;

        internal void SetEnabledSilently(bool value)
        {
            m_EnabledSelf = value;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal List<Coroutine> m_Coroutines;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
                throw new NullReferenceException("routine is null");
            if (!isActiveAndEnabled)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            if (m_Coroutines == null)
                m_Coroutines = new List<Coroutine>();
            m_Coroutines.Add(co);
            co.Step();
            if (!co.m_Done)
                Engine.AddCoroutine(co);
            return co;
        }


        // A private IEnumerator method without parameters, found by name like Unity.
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = null;
            for (var t = GetType(); t != null && method == null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == methodName && typeof(IEnumerator).IsAssignableFrom(m.ReturnType)
                        && m.GetParameters().Length == 0)
                    {
                        method = m;
                        break;
                    }
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var routine = (IEnumerator)method.Invoke(this, null);
            return StartCoroutine(routine);
        }

        /// <summary>
        /// This is internal here, so game code cannot call it as it can Unity's public
        /// StopAllCoroutines; StopCoroutine does not exist either.
        /// </summary>
        internal void StopAllCoroutines()
        {
            if (m_Coroutines == null)
                return;
            foreach (var co in m_Coroutines)
                co.m_Done = true;
            m_Coroutines.Clear();
        }
    }
}
