// Stand-in for Unity's UnityEngine.Object (Unity can't run here): identity, names, "fake null"
// after Destroy, Instantiate as a deep copy, deferred Destroy, DontDestroyOnLoad and the scene finds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
        HideInInspector = 2,
        DontSaveInEditor = 4,
        NotEditable = 8,
        DontSaveInBuild = 16,
        DontUnloadUnusedAsset = 32,
        DontSave = 52,
        HideAndDontSave = 61
    }

    public class Object
    {
        private static int s_nextId;

        [NonSerialized] internal int m_InstanceID;
        [NonSerialized] internal bool m_Destroyed;
        private string m_Name = "";

        public Object()
        {
            m_InstanceID = ++s_nextId;
        }

        internal static void ResetIds()
        {
            s_nextId = 0;
        }

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public HideFlags hideFlags { get; set; }

        public override string ToString()
        {
            return m_Destroyed ? "null" : name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            // A non-null argument that is not an Object arrives as null, so a destroyed object
            // equals it here; Unity returns false for any such argument.
            return CompareBaseObjects(this, other as Object);
        }

        public override int GetHashCode()
        {
            return m_InstanceID;
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        private static bool CompareBaseObjects(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object x, Object y)
        {
            return CompareBaseObjects(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !CompareBaseObjects(x, y);
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        // ---- Instantiate ----

        public static Object Instantiate(Object original)
        {
            return Cloner.Instantiate(original, null, false, null, null);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Instantiate(original, null, false, null, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Instantiate(original, parent, true, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Instantiate(original, null, false, position, rotation);
        }

        // Copy of an object that is neither a GameObject nor a Component (Material, Sprite ...):
        // fields are copied, collections and nested plain objects are copied too.
        internal Object CloneAsset()
        {
            var copy = (Object)MemberwiseClone();
            copy.m_InstanceID = ++s_nextId;
            copy.m_Destroyed = false;
            Cloner.CopyAssetFields(this, copy);
            return copy;
        }

        // ---- Destroy ----

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
                return;
            Engine.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj))
                return;
            Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target))
                return;
            GameObject go = target as GameObject;
            if (go == null && target is Component c)
                go = c.gameObject;
            if (go == null)
                return;
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.m_DontDestroyOnLoad = true;
        }

        // ---- finds (scene objects on active GameObjects, like Unity) ----

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Unity also offers FindObjectOfType and an overload taking includeInactive, which
            // this stub lacks.
            var list = new List<T>();
            foreach (var o in Engine.FindActive(typeof(T)))
                list.Add((T)o);
            return list.ToArray();
        }
    }
}
