// Stand-in for UnityEngine's Object and ScriptableObject (Unity engine is not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool _destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a._destroyed, bn = (object)b == null || b._destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object other) { return base.Equals(other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (t <= 0f) Host._destroyQueue.Add(obj);
            else Host._delayed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static Object Instantiate(Object original)
        {
            var c = original as Component;
            if (!(original is GameObject) && c == null)
            {
                // Objects that are neither a GameObject nor a Component get a shallow
                // MemberwiseClone of every field, whereas Unity copies only their serialized data.
                var copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = c != null ? c.gameObject : (GameObject)original;
            var clone = CloneTree(root, null, map);
            foreach (var pair in map)
                if (pair.Key is Component) CopyComponent((Component)pair.Key, (Component)pair.Value, map);
            clone.name = root.name + "(Clone)";
            Host._roots.Add(clone.transform);
            Host.Sync(clone);
            return (Object)map[original];
        }

        private static GameObject CloneTree(GameObject o, Transform parent, Dictionary<object, object> map)
        {
            var g = new GameObject(o.name, o.transform.GetType(), false);
            g._activeSelf = o._activeSelf;
            map[o] = g;
            map[o.transform] = g.transform;
            g.transform._localPosition = o.transform._localPosition;
            g.transform._localRotation = o.transform._localRotation;
            g.transform._localScale = o.transform._localScale;
            for (int i = 1; i < o._components.Count; i++)
            {
                var n = (Component)Activator.CreateInstance(o._components[i].GetType(), true);
                n.gameObject = g;
                g._components.Add(n);
                map[o._components[i]] = n;
            }
            if (parent != null)
            {
                g.transform._parent = parent;
                parent._children.Add(g.transform);
            }
            foreach (var child in o.transform._children) CloneTree(child.gameObject, g.transform, map);
            return g;
        }

        private static void CopyComponent(Component from, Component to, Dictionary<object, object> map)
        {
            if (from is Behaviour) ((Behaviour)to)._enabled = ((Behaviour)from)._enabled;
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(Transform) || t == typeof(RectTransform)) continue;
                bool engine = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engine ? !(f.FieldType.IsValueType || f.FieldType == typeof(string) || typeof(Object).IsAssignableFrom(f.FieldType)) : !Serialized(f)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map));
                }
            }
        }

        private static bool Serialized(FieldInfo f)
        {
            return !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)
                && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && CanSerialize(f.FieldType);
        }

        private static bool CanSerialize(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && CanSerialize(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return CanSerialize(t.GetGenericArguments()[0]);
            return !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false)
                && (t.Namespace == null || !t.Namespace.StartsWith("System"));
        }

        private static object CopyValue(object v, Type t, Dictionary<object, object> map)
        {
            if (v == null || t.IsPrimitive || t.IsEnum || v is string) return v;
            object m;
            if (v is Object) return map.TryGetValue(v, out m) ? m : v;
            if (t.IsArray)
            {
                var a = (Array)v;
                var r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), t.GetElementType(), map), i);
                return r;
            }
            if (v is IList && t.IsGenericType)
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) r.Add(CopyValue(e, t.GetGenericArguments()[0], map));
                return r;
            }
            var n = t.IsValueType ? v : t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            for (var b = t; b != null && b != typeof(object) && b != typeof(ValueType); b = b.BaseType)
                foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f)) f.SetValue(n, CopyValue(f.GetValue(v), f.FieldType, map));
            return n;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var o = (T)Activator.CreateInstance(typeof(T), true);
            Host.Send(o, "Awake");
            Host.Send(o, "OnEnable");
            return o;
        }
    }
}
