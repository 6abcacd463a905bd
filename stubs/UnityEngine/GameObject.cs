// Stand-in for UnityEngine's GameObject (Unity engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        internal bool _asset;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, typeof(Transform), true) { }

        internal GameObject(string name, Type transformType, bool inScene)
        {
            this.name = name;
            var t = (Transform)Activator.CreateInstance(transformType, true);
            t.gameObject = this;
            _components.Add(t);
            if (inScene) Host._roots.Add(t);
        }

        public Transform transform { get { return (Transform)_components[0]; } }

        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform._parent == null || transform._parent.gameObject.activeInHierarchy); }
        }

        internal bool InScene
        {
            get
            {
                var t = transform;
                while (t._parent != null) t = t._parent;
                return !t.gameObject._asset && !_destroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            _activeSelf = value;
            Host.Sync(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            var old = transform;
            if (c is Transform)
            {
                var t = (Transform)c;
                t._parent = old._parent;
                t._children.AddRange(old._children);
                t._localPosition = old._localPosition;
                t._localRotation = old._localRotation;
                t._localScale = old._localScale;
                foreach (var child in t._children) child._parent = t;
                var siblings = old.Siblings;
                int i = siblings == null ? -1 : siblings.IndexOf(old);
                if (i >= 0) siblings[i] = t;
                _components[0] = t;
                old._destroyed = true;
                return t;
            }
            // Unlike Unity, this stub adds no components named by RequireComponent and does not
            // refuse a second component marked DisallowMultipleComponent.
            _components.Add(c);
            if (c is Behaviour) Host.SyncBehaviour((Behaviour)c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in _components)
                if (c is T) return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in _components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            var all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        /// <summary>
        /// Unlike Unity, there is no includeInactive overload, so components on inactive objects,
        /// and on everything below them, are never returned.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(this, list);
            return list.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> list)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go._components)
                if (c is T) list.Add((T)(object)c);
            foreach (var child in go.transform._children) Collect(child.gameObject, list);
        }
    }
}
