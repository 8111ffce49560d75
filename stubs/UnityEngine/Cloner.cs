// Stand-in for Unity's Instantiate (Unity can't run here): a deep copy of a GameObject hierarchy
// with its components and their serialized fields, references inside the copied hierarchy
// re-pointed to the copy; other objects (Material ...) are copied field by field.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace UnityEngine
{
    internal static class Cloner
    {
        private sealed class RefComparer : IEqualityComparer<object>
        {
            public static readonly RefComparer Instance = new RefComparer();

            public new bool Equals(object a, object b)
            {
                return ReferenceEquals(a, b);
            }

            public int GetHashCode(object o)
            {
                return RuntimeHelpers.GetHashCode(o);
            }
        }

        private enum Kind
        {
            Plain,      // copied as it is (value without references, string, shared reference)
            ObjectRef,  // UnityEngine.Object: re-pointed when inside the copy
            Deep        // arrays, lists, serializable classes, delegates, structs holding references
        }

        private struct FieldPlan
        {
            public FieldInfo Field;
            public Kind Kind;
        }

        private static readonly Assembly s_StubAssembly = typeof(Object).Assembly;
        private static readonly Dictionary<Type, FieldPlan[]> s_Plans = new Dictionary<Type, FieldPlan[]>();
        private static readonly Dictionary<Type, Kind> s_Kinds = new Dictionary<Type, Kind>();
        private static readonly HashSet<Type> s_BaseTypes = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(GameObject), typeof(Transform)
        };

        public static Object Instantiate(Object original, Transform parent, bool keepLocal, Vector3? position, Quaternion? rotation)
        {
            if (!original)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject;
            var srcComp = original as Component;
            if (srcGo == null && srcComp == null)
            {
                var copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            if (srcGo == null)
                srcGo = srcComp.gameObject;

            var map = new Dictionary<object, object>(RefComparer.Instance);
            var objects = new List<GameObject>();
            var pairs = new List<KeyValuePair<Component, Component>>();
            var root = CreateStructure(srcGo, map, objects, pairs);
            foreach (var pair in pairs)
                CopyComponent(pair.Key, pair.Value, map);
            root.name = srcGo.name + "(Clone)";

            var srcT = srcGo.m_Transform;
            var t = root.m_Transform;
            if (position.HasValue)
            {
                Attach(t, parent);
                t.position = position.Value;
                t.rotation = rotation.Value;
            }
            else if (parent != null && keepLocal)
                Attach(t, parent);
            else
            {
                var p = srcT.position;
                var r = srcT.rotation;
                var s = srcT.lossyScale;
                Attach(t, parent);
                t.position = p;
                t.rotation = r;
                // With a parent, the copy keeps the source's local scale, so its world scale
                // changes with the parent's; Unity instead adjusts the local scale so that the
                // world scale stays.
                if (parent == null)
                    t.m_LocalScale = s;
            }

            foreach (var go in objects)
            {
                Engine.RegisterGameObject(go);
                foreach (var c in go.m_Components)
                    if (!(c is Transform))
                        Engine.RegisterComponent(c);
            }
            if (root.activeInHierarchy)
                Engine.PropagateActive(root, true);
            return srcComp == null ? (Object)root : (Object)map[srcComp];
        }

        private static void Attach(Transform t, Transform parent)
        {
            if (parent == null)
                return;
            t.m_Parent = parent;
            parent.m_Children.Add(t);
        }

        private static GameObject CreateStructure(GameObject src, Dictionary<object, object> map, List<GameObject> objects,
            List<KeyValuePair<Component, Component>> pairs)
        {
            var dst = new GameObject(true);
            dst.name = src.name;
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.hideFlags = src.hideFlags;
            dst.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = dst;
            objects.Add(dst);
            foreach (var c in src.m_Components)
            {
                if (c.m_Destroyed)
                    continue;
                Component copy;
                if (c is Transform st)
                {
                    var dt = st is RectTransform ? new RectTransform() : new Transform();
                    dt.Attach(dst);
                    dt.m_LocalPosition = st.m_LocalPosition;
                    dt.m_LocalRotation = st.m_LocalRotation;
                    dt.m_LocalScale = st.m_LocalScale;
                    copy = dt;
                }
                else
                {
                    copy = Component.Create(c.GetType(), dst);
                    dst.m_Components.Add(copy);
                    if (c is Behaviour b)
                        ((Behaviour)copy).SetEnabledSilently(b.enabled);
                }
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (var child in src.m_Transform.m_Children)
            {
                if (child.m_GameObject.m_Destroyed)
                    continue;
                var childCopy = CreateStructure(child.m_GameObject, map, objects, pairs);
                childCopy.m_Transform.m_Parent = dst.m_Transform;
                dst.m_Transform.m_Children.Add(childCopy.m_Transform);
            }
            return dst;
        }

        private static void CopyComponent(Component src, Component dst, Dictionary<object, object> map)
        {
            CopyFields(src, dst, Plan(src.GetType()), map);
        }

        internal static void CopyAssetFields(Object src, Object copy)
        {
            var map = new Dictionary<object, object>(RefComparer.Instance);
            foreach (var p in Plan(src.GetType()))
                if (p.Kind == Kind.Deep)
                    p.Field.SetValue(copy, CopyValue(p.Field.GetValue(src), map));
        }

        private static void CopyFields(object src, object dst, FieldPlan[] plan, Dictionary<object, object> map)
        {
            foreach (var p in plan)
            {
                var value = p.Field.GetValue(src);
                switch (p.Kind)
                {
                    case Kind.Plain:
                        break;
                    case Kind.ObjectRef:
                        if (value != null && map.TryGetValue(value, out var mapped))
                            value = mapped;
                        break;
                    default:
                        value = CopyValue(value, map);
                        break;
                }
                p.Field.SetValue(dst, value);
            }
        }

        /// <summary>
        /// Each value is copied by its own runtime type, and shared or cyclic references stay
        /// shared through the map, so two fields holding one serializable object get one copy.
        /// Unity copies a serializable class by the field's declared type, like a struct, which
        /// gives each field its own copy and drops subclass data.
        /// </summary>
        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            // A null field of a serializable class stays null in the copy; Unity's serialization
            // would put a new default instance there instead.
            if (value == null)
                return null;
            if (map.TryGetValue(value, out var mapped))
                return mapped;
            if (value is Object)
                return value;
            var type = value.GetType();
            if (KindOf(type) == Kind.Plain)
                return value;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                map[value] = copy;
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is Delegate del)
                return CopyDelegate(del, map);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                map[value] = copy;
                foreach (var item in (IList)value)
                    copy.Add(CopyValue(item, map));
                return copy;
            }
            if (value is IDictionary dict && type.IsGenericType)
            {
                var copy = (IDictionary)Activator.CreateInstance(type);
                map[value] = copy;
                foreach (DictionaryEntry e in dict)
                    copy[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
                return copy;
            }
            if (type.IsValueType)
            {
                // A boxed copy whose reference fields are copied in turn.
                var copy = FormatterServices.GetUninitializedObject(type);
                CopyFields(value, copy, Plan(type), map);
                return copy;
            }
            {
                object copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : FormatterServices.GetUninitializedObject(type);
                map[value] = copy;
                CopyFields(value, copy, Plan(type), map);
                return copy;
            }
        }

        // A listener whose target is inside the copy (or a closure over it) is re-pointed.
        private static Delegate CopyDelegate(Delegate del, Dictionary<object, object> map)
        {
            Delegate result = null;
            foreach (var d in del.GetInvocationList())
            {
                var target = d.Target;
                var newTarget = target;
                if (target is Object)
                {
                    if (map.TryGetValue(target, out var m))
                        newTarget = m;
                }
                else if (target != null && target.GetType().IsDefined(typeof(CompilerGeneratedAttribute), false))
                    newTarget = CopyValue(target, map);
                var copy = ReferenceEquals(newTarget, target) ? d : Delegate.CreateDelegate(d.GetType(), newTarget, d.Method);
                result = Delegate.Combine(result, copy);
            }
            return result;
        }

        // ---- plans ----

        private static bool IsFramework(Type t)
        {
            return t.Assembly == typeof(object).Assembly || t.Assembly == typeof(Uri).Assembly
                || (t.Assembly.GetName().Name ?? "").StartsWith("System");
        }

        // How a value of this type is copied; Plain for types that hold no references to copy.
        private static Kind KindOf(Type type)
        {
            lock (s_Kinds)
            {
                if (s_Kinds.TryGetValue(type, out var k))
                    return k;
            }
            Kind kind;
            if (typeof(Object).IsAssignableFrom(type))
                kind = Kind.ObjectRef;
            else if (type.IsInterface || type == typeof(object))
                kind = Kind.Deep;   // decided by the value's own type
            else if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type.IsPointer)
                kind = Kind.Plain;
            else if (type.IsValueType)
            {
                kind = Kind.Plain;
                lock (s_Kinds)
                    s_Kinds[type] = Kind.Plain;   // guards recursion through self-typed statics
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (KindOf(f.FieldType) != Kind.Plain)
                    {
                        kind = Kind.Deep;
                        break;
                    }
            }
            else if (type.IsArray || typeof(Delegate).IsAssignableFrom(type) || type.IsGenericType && IsFramework(type)
                     && (type.GetGenericTypeDefinition() == typeof(List<>) || typeof(IDictionary).IsAssignableFrom(type)))
                kind = Kind.Deep;
            else if (type.Assembly == s_StubAssembly || (!IsFramework(type) && (type.IsSerializable || type.IsDefined(typeof(CompilerGeneratedAttribute), false))))
                kind = Kind.Deep;
            else
                kind = Kind.Plain;   // shared reference
            lock (s_Kinds)
                s_Kinds[type] = kind;
            return kind;
        }

        // Whether Unity would keep a game-declared field in a prefab (serialization rules).
        private static bool IsSerializedType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string))
                return true;
            if (typeof(Object).IsAssignableFrom(t) || t.Assembly == s_StubAssembly)
                return true;
            if (t.IsArray)
                return t.GetArrayRank() == 1 && IsElement(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return IsElement(t.GetGenericArguments()[0]);
            if (IsFramework(t) || typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract)
                return false;
            return t.IsSerializable;
        }

        private static bool IsElement(Type t)
        {
            return !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) && IsSerializedType(t);
        }

        private static FieldPlan[] Plan(Type type)
        {
            lock (s_Plans)
            {
                if (s_Plans.TryGetValue(type, out var plan))
                    return plan;
            }
            var list = new List<FieldPlan>();
            bool compilerGenerated = type.IsDefined(typeof(CompilerGeneratedAttribute), false);
            for (var t = type; t != null && t != typeof(object) && !s_BaseTypes.Contains(t); t = t.BaseType)
            {
                bool stub = t.Assembly == s_StubAssembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized && !compilerGenerated)
                        continue;
                    // Game types and their [Serializable] data follow Unity's rules; the stand-ins'
                    // own types keep all their state; value types are copied whole.
                    if (!stub && !type.IsValueType && !compilerGenerated)
                    {
                        if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || !IsSerializedType(f.FieldType))
                            continue;
                    }
                    list.Add(new FieldPlan { Field = f, Kind = KindOf(f.FieldType) });
                }
            }
            var result = list.ToArray();
            lock (s_Plans)
                s_Plans[type] = result;
            return result;
        }
    }
}
