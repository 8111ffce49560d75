// Stand-in for Unity's Transform and RectTransform (Unity can't run here): the parent/child
// hierarchy and the local/world maths (translation, rotation, scale) as Unity documents them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// World position, rotation and scale are worked out from the parent chain on every read, and
    /// the world setters convert the value back into local space, so moving or reparenting a parent
    /// moves all its descendants with nothing cached to refresh.
    /// </summary>
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = new Quaternion(0f, 0f, 0f, 1f);
        internal Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);

        internal new void Attach(GameObject owner)
        {
            base.Attach(owner);
            owner.m_Transform = this;
            owner.m_Components.Insert(0, this);
        }

        // AddComponent<RectTransform> on a plain object: the Transform is replaced, values kept.
        internal void ReplaceWithRect()
        {
            var go = m_GameObject;
            var rect = new RectTransform();
            rect.m_GameObject = go;
            rect.m_LocalPosition = m_LocalPosition;
            rect.m_LocalRotation = m_LocalRotation;
            rect.m_LocalScale = m_LocalScale;
            rect.m_Parent = m_Parent;
            if (m_Parent != null)
                m_Parent.m_Children[m_Parent.m_Children.IndexOf(this)] = rect;
            foreach (var child in m_Children)
            {
                child.m_Parent = rect;
                rect.m_Children.Add(child);
            }
            m_Children.Clear();
            go.m_Components[go.m_Components.IndexOf(this)] = rect;
            go.m_Transform = rect;
            m_Destroyed = true;
        }

        // ---- hierarchy ----

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                var t = this;
                while (t.m_Parent != null)
                    t = t.m_Parent;
                return t;
            }
        }

        public int childCount => m_Children.Count;

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_Children.Count)
                throw new UnityException("Transform child out of bounds");
            return m_Children[index];
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_Parent)
                return;
            for (var t = p; t != null; t = t.m_Parent)
                if (t == this)
                {
                    Debug.LogError("Cannot make a GameObject a child of itself.");
                    return;
                }
            var go = m_GameObject;
            bool wasActive = go.activeInHierarchy;
            bool wasKept = root.m_GameObject.m_DontDestroyOnLoad;
            Vector3 pos = default(Vector3), scale = default(Vector3);
            Quaternion rot = default(Quaternion);
            if (worldPositionStays)
            {
                pos = position;
                rot = rotation;
                scale = lossyScale;
            }
            if (m_Parent != null)
                m_Parent.m_Children.Remove(this);
            m_Parent = p;
            if (p != null)
            {
                p.m_Children.Add(this);
                go.m_DontDestroyOnLoad = false;
            }
            else
                go.m_DontDestroyOnLoad = wasKept;
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                var ps = p == null ? new Vector3(1f, 1f, 1f) : p.lossyScale;
                m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            bool nowActive = go.activeInHierarchy;
            if (wasActive != nowActive)
                Engine.PropagateActive(go, nowActive);
        }

        public Transform Find(string n)
        {
            Transform current = this;
            foreach (var part in n.Split('/'))
            {
                Transform next = null;
                foreach (var child in current.m_Children)
                    if (child.m_GameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                if (next == null)
                    return null;
                current = next;
            }
            return current;
        }

        /// <summary>
        /// A transform without a parent is left where it is in this stub, unlike Unity, which moves
        /// a root object to the end of its scene's root objects.
        /// </summary>
        public void SetAsLastSibling()
        {
            if (m_Parent == null)
                return;
            m_Parent.m_Children.Remove(this);
            m_Parent.m_Children.Add(this);
        }

        // ---- local values ----

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalRotation.eulerAngles; }
            set { m_LocalRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        // ---- world values ----

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        // Scale of the object in the world; exact unless a parent's rotation skews a child's scale.
        public Vector3 lossyScale
        {
            get
            {
                if (m_Parent == null)
                    return m_LocalScale;
                var p = m_Parent.lossyScale;
                return new Vector3(p.x * m_LocalScale.x, p.y * m_LocalScale.y, p.z * m_LocalScale.z);
            }
        }


        public void Rotate(Vector3 eulers)
        {
            m_LocalRotation = m_LocalRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            m_LocalRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
        }

        // Point from this transform's local space to world space.
        internal Vector3 TransformPoint(Vector3 p)
        {
            var s = m_LocalRotation * new Vector3(p.x * m_LocalScale.x, p.y * m_LocalScale.y, p.z * m_LocalScale.z);
            var v = new Vector3(s.x + m_LocalPosition.x, s.y + m_LocalPosition.y, s.z + m_LocalPosition.z);
            return m_Parent == null ? v : m_Parent.TransformPoint(v);
        }

        // Point from world space to this transform's local space.
        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            var v = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            var d = Quaternion.Inverse(m_LocalRotation) * new Vector3(v.x - m_LocalPosition.x, v.y - m_LocalPosition.y, v.z - m_LocalPosition.z);
            return new Vector3(Div(d.x, m_LocalScale.x), Div(d.y, m_LocalScale.y), Div(d.z, m_LocalScale.z));
        }

        private static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }
    }

    /// <summary>The UI transform; of its own members only the size is kept.</summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
    }

    public class UnityException : Exception
    {
        public UnityException(string message)
            : base(message)
        {
        }
    }
}
