// Stand-in for UnityEngine's Component, Behaviour, MonoBehaviour and Transform (Unity engine is not available here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;
        internal bool _awoken, _started, _onEnabled;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                Host.SyncBehaviour(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!Host.Active(this))
            {
                // Logged as a warning in this stub; Unity reports this case as an error.
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { _owner = this, _routine = routine };
            Host._routines.Add(c);
            Host.Advance(c);
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in Host._routines)
                if (c._owner == this && c._routine == routine) c._done = true;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine._owner == this) routine._done = true;
        }
    }

    public class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        internal Vector3 _localPosition;
        internal Quaternion _localRotation = Quaternion.identity;
        internal Vector3 _localScale = new Vector3(1f, 1f, 1f);

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

        public Transform parent { get { return _parent; } set { SetParent(value); } }

        public int childCount { get { return _children.Count; } }

        public Transform GetChild(int index) { return _children[index]; }

        internal List<Transform> Siblings
        {
            get { return _parent != null ? _parent._children : gameObject._asset ? null : Host._roots; }
        }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        /// <summary>
        /// worldPositionStays is ignored and local position, rotation and scale are kept, whereas
        /// Unity, when it is true, recomputes them so the world pose stays the same.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == _parent) return;
            var s = Siblings;
            if (s != null) s.Remove(this);
            _parent = parent;
            s = Siblings;
            if (s != null) s.Add(this);
            Host.Sync(gameObject);
        }

        public int GetSiblingIndex() { return Siblings == null ? 0 : Siblings.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            var s = Siblings;
            if (s == null) return;
            s.Remove(this);
            s.Insert(Math.Max(0, Math.Min(index, s.Count)), this);
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
    }

    public class RectTransform : Transform
    {
    }
}
