// Stand-in for Unity's UnityEngine.GameObject (Unity can't run here): components, activation
// with its hierarchy effect and messages, tag, layer and the scene-wide finds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a GameObject's components in a list along with its own active flag. It works out
    /// activeInHierarchy by walking the parent transforms, and answers the finds by scanning the
    /// engine's scene objects in order and returning the first active match.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad;
        internal bool m_IsPrefab;
        internal bool m_DestroyPending;

        public GameObject()
            : this("New Game Object")
        {
        }

        public GameObject(string name)
            : this(name, null)
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = components != null && Array.IndexOf(components, typeof(RectTransform)) >= 0;
            m_Transform = rect ? new RectTransform() : new Transform();
            m_Transform.Attach(this);
            Engine.RegisterGameObject(this);
            if (components != null)
                foreach (var t in components)
                    if (!typeof(Transform).IsAssignableFrom(t))
                        AddComponent(t);
        }

        // For the copies made by Instantiate: the transform is attached by the cloner.
        internal GameObject(bool forClone)
        {
        }

        public Transform transform => m_Transform;

        /// <summary>
        /// This stub accepts any string. Unity throws when the tag being set is not defined in the
        /// tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// This stub stores any int. Unity only allows layers 0 to 31 and logs an error for a value
        /// outside that range.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf => m_ActiveSelf;

        public bool activeInHierarchy
        {
            get
            {
                for (var t = m_Transform; t != null; t = t.m_Parent)
                {
                    var go = t.m_GameObject;
                    if (!go.m_ActiveSelf)
                        return false;
                    if (t.m_Parent == null)
                        return !go.m_IsPrefab;
                }
                return false;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed)
                return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            bool now = activeInHierarchy;
            if (was != now)
                Engine.PropagateActive(this, now);
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
                throw new ArgumentException("A GameObject has a Transform already.");
            if (componentType == typeof(RectTransform))
            {
                if (!(m_Transform is RectTransform))
                    m_Transform.ReplaceWithRect();
                return m_Transform;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && GetComponent(t) == null)
                        AddComponent(t);
            var c = Component.Create(componentType, this);
            m_Components.Add(c);
            Engine.RegisterComponent(c);
            if (activeInHierarchy)
                Engine.AwakeAndEnable(c);
            return c;
        }

        public T GetComponent<T>()
        {
            var list = m_Components;
            for (int i = 0; i < list.Count; i++)
                if (list[i] is T t)
                    return t;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components)
                if (type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var result = new List<T>();
            foreach (var c in m_Components)
                if (c is T t)
                    result.Add(t);
            return result.ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var result = new List<T>();
            CollectInChildren(result, includeInactive);
            return result.ToArray();
        }

        private void CollectInChildren<T>(List<T> result, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            foreach (var c in m_Components)
                if (c is T t)
                    result.Add(t);
            foreach (var child in m_Transform.m_Children)
                child.m_GameObject.CollectInChildren(result, includeInactive);
        }

        // ---- finds ----

        /// <summary>Finds an active GameObject by name, or by a path "A/B" from a root.</summary>
        public static GameObject Find(string name)
        {
            if (name.IndexOf('/') >= 0)
            {
                bool fromRoot = name.StartsWith("/");
                string path = fromRoot ? name.Substring(1) : name;
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                foreach (var go in Engine.SceneObjects())
                {
                    if (go.name != first || (fromRoot && go.m_Transform.m_Parent != null) || !go.activeInHierarchy)
                        continue;
                    if (slash < 0)
                        return go;
                    var t = go.m_Transform.Find(path.Substring(slash + 1));
                    if (t != null && t.m_GameObject.activeInHierarchy)
                        return t.m_GameObject;
                }
                return null;
            }
            foreach (var go in Engine.SceneObjects())
                if (go.name == name && go.activeInHierarchy)
                    return go;
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            foreach (var go in Engine.SceneObjects())
                if (go.tag == tag && go.activeInHierarchy)
                    return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }
    }
}
