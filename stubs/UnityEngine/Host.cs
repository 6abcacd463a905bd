// Stand-in for the Unity engine's player loop: the host's frame step, scene and asset registries and input (Unity engine is not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<Transform> _roots = new List<Transform>();
        internal static readonly List<Behaviour> _live = new List<Behaviour>();
        internal static readonly List<Coroutine> _routines = new List<Coroutine>();
        internal static readonly List<Object> _destroyQueue = new List<Object>();
        internal static readonly List<KeyValuePair<Object, float>> _delayed = new List<KeyValuePair<Object, float>>();
        internal static readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();
        internal static readonly HashSet<KeyCode> _keysUp = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> _keysNext = new HashSet<KeyCode>();
        private static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
        private static readonly Queue<string> _loads = new Queue<string>();
        private static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int _frame;
        internal static string _guiClick;
        private static bool _guiHit;

        public static bool QuitRequested { get; internal set; }

        public static IEnumerable<GameObject> Roots { get { return _roots.Select(t => t.gameObject).ToArray(); } }

        public static void Reset()
        {
            foreach (var t in _roots.ToArray()) DestroyNow(t.gameObject);
            foreach (var a in _assets.Values)
                if (a is ScriptableObject) Send(a, "OnDisable");
            _roots.Clear();
            _live.Clear();
            _routines.Clear();
            _destroyQueue.Clear();
            _delayed.Clear();
            _assets.Clear();
            _scenes.Clear();
            _loads.Clear();
            _keysUp.Clear();
            _keysNext.Clear();
            _frame = 0;
            _guiClick = null;
            Input.mousePosition = Vector3.zero;
            PlayerPrefs._cache = null;
            QuitRequested = false;
        }

        public static void RegisterScene(string name, Action build) { _scenes[name] = build; }

        public static void RegisterAsset(string name, Object asset) { _assets[name] = asset; }

        public static GameObject Prefab(string name)
        {
            return new GameObject(name, typeof(Transform), false) { _asset = true };
        }

        internal static void LoadScene(string name) { _loads.Enqueue(name); }

        public static void KeyUp(KeyCode key) { _keysNext.Add(key); }

        public static void Wait(float seconds)
        {
            // A fixed 30 steps are run per second asked for, rounded up, so 0.5 seconds gives 15
            // calls to Step; Unity's frame rate is not fixed.
            for (int i = (int)Math.Ceiling(seconds * 30f - 0.001f); i > 0; i--) Step();
        }

        public static void Step()
        {
            _frame++;
            _keysUp.UnionWith(_keysNext);
            _keysNext.Clear();
            var live = _live.ToArray();
            foreach (var b in live)
            {
                if (!b._onEnabled || b._started) continue;
                b._started = true;
                Send(b, "Start");
            }
            foreach (var b in live)
                if (b._onEnabled && b._started) Send(b, "Update");
            foreach (var c in _routines.ToArray())
            {
                if (c._done) continue;
                if (!Active(c._owner)) c._done = true;
                else if (c._frame < _frame && Ready(c)) Advance(c);
            }
            _routines.RemoveAll(c => c._done);
            foreach (var b in live)
                if (b._onEnabled && b._started) Send(b, "LateUpdate");
            GuiPass();
            foreach (var d in _delayed.ToArray())
            {
                if (Time.time < d.Value - 0.0001f) continue;
                _delayed.Remove(d);
                _destroyQueue.Add(d.Key);
            }
            while (_destroyQueue.Count > 0)
            {
                var list = _destroyQueue.ToArray();
                _destroyQueue.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            while (_loads.Count > 0)
            {
                var name = _loads.Dequeue();
                Action build;
                // Loading a scene here only calls the registered build action and removes none of
                // the existing roots first, unlike Unity's single-mode scene load, which unloads
                // the current scene.
                if (_scenes.TryGetValue(name, out build)) build();
                else Debug.Log("Scene '" + name + "' couldn't be loaded: it is not registered.");
            }
            _keysUp.Clear();
        }

        public static bool Click(GameObject go)
        {
            if (go == null || !go.activeInHierarchy || !go.InScene) return false;
            var button = go.GetComponent<UI.Button>();
            var toggle = go.GetComponent<UI.Toggle>();
            for (var t = go.transform; (button != null || toggle != null) && t != null; t = t._parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && (!group.interactable || !group.blocksRaycasts)) return false;
            }
            if (button != null && button.interactable && button.enabled)
            {
                button.onClick.Invoke();
                return true;
            }
            if (toggle != null && toggle.interactable && toggle.enabled)
            {
                toggle.isOn = !toggle.isOn;
                return true;
            }
            bool any = false;
            // OnMouseDown and OnMouseUp go to every awoken behaviour on the object whether or not
            // it has a collider, while Unity sends these messages only for objects with a
            // collider.
            foreach (var b in go._components.OfType<Behaviour>().Where(b => b._awoken).ToArray()) any |= Send(b, "OnMouseDown");
            foreach (var b in go._components.OfType<Behaviour>().Where(b => b._awoken).ToArray()) any |= Send(b, "OnMouseUp");
            return any;
        }

        public static void TriggerEnter(GameObject go) { Trigger(go, "OnTriggerEnter2D"); }

        public static void TriggerExit(GameObject go) { Trigger(go, "OnTriggerExit2D"); }

        private static void Trigger(GameObject go, string message)
        {
            if (go == null || !go.activeInHierarchy || !go.InScene) return;
            // The argument is this object's own Collider2D, or a new one not attached to it when
            // there is none, whereas Unity passes the other object's collider.
            var col = go.GetComponent<Collider2D>() ?? new Collider2D { gameObject = go };
            foreach (var b in go._components.OfType<Behaviour>().Where(b => b._awoken).ToArray()) Send(b, message, col);
        }

        public static bool ClickGUI(string caption)
        {
            _guiClick = caption;
            _guiHit = false;
            GuiPass();
            _guiClick = null;
            return _guiHit;
        }

        internal static bool GuiButton(string text)
        {
            if (text != _guiClick) return false;
            _guiClick = null;
            _guiHit = true;
            return true;
        }

        private static void GuiPass()
        {
            foreach (var b in _live.ToArray())
                if (b._onEnabled && b._started) Send(b, "OnGUI");
        }

        public static GameObject Find(string name)
        {
            foreach (var t in _roots.ToArray())
            {
                var found = Find(t.gameObject, name);
                if (found != null) return found;
            }
            return null;
        }

        private static GameObject Find(GameObject go, string name)
        {
            if (!go.activeInHierarchy) return null;
            // Names are compared whole, so a slash-separated path that Unity's GameObject.Find
            // would follow matches nothing here unless an object has that exact name.
            if (go.name == name) return go;
            foreach (var t in go.transform._children)
            {
                var found = Find(t.gameObject, name);
                if (found != null) return found;
            }
            return null;
        }

        internal static bool Active(GameObject go) { return !go._destroyed && go.activeInHierarchy && go.InScene; }

        internal static bool Active(Behaviour b) { return !b._destroyed && Active(b.gameObject); }

        internal static void Sync(GameObject go)
        {
            foreach (var c in go._components.ToArray())
                if (c is Behaviour) SyncBehaviour((Behaviour)c);
            foreach (var t in go.transform._children.ToArray()) Sync(t.gameObject);
        }

        internal static void SyncBehaviour(Behaviour b)
        {
            if (b._destroyed) return;
            if (!b._awoken)
            {
                if (!Active(b)) return;
                b._awoken = true;
                _live.Add(b);
                Send(b, "Awake");
            }
            bool on = b._enabled && Active(b);
            if (on != b._onEnabled)
            {
                b._onEnabled = on;
                Send(b, on ? "OnEnable" : "OnDisable");
            }
            if (!Active(b))
                foreach (var c in _routines)
                    if (c._owner == b) c._done = true;
        }

        private static void DestroyNow(Object o)
        {
            if (o == null) return;
            var go = o as GameObject;
            if (go == null && o is Component)
            {
                var c = (Component)o;
                var b = c as Behaviour;
                if (b != null && b._onEnabled) { b._onEnabled = false; Send(b, "OnDisable"); }
                if (b != null && b._awoken) Send(b, "OnDestroy");
                c.gameObject._components.Remove(c);
                Kill(c);
                return;
            }
            if (go == null)
            {
                Send(o, "OnDisable");
                Send(o, "OnDestroy");
                o._destroyed = true;
                return;
            }
            var all = new List<GameObject>();
            Hierarchy(go, all);
            foreach (var b in all.SelectMany(g => g._components).OfType<Behaviour>().ToArray())
                if (b._onEnabled) { b._onEnabled = false; Send(b, "OnDisable"); }
            foreach (var b in all.SelectMany(g => g._components).OfType<Behaviour>().ToArray())
                if (b._awoken && !b._destroyed) Send(b, "OnDestroy");
            var s = go.transform.Siblings;
            if (s != null) s.Remove(go.transform);
            foreach (var g in all)
            {
                foreach (var c in g._components) Kill(c);
                g._destroyed = true;
            }
        }

        private static void Kill(Component c)
        {
            c._destroyed = true;
            if (!(c is Behaviour)) return;
            _live.Remove((Behaviour)c);
            foreach (var r in _routines)
                if (r._owner == c) r._done = true;
        }

        private static void Hierarchy(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (var t in go.transform._children) Hierarchy(t.gameObject, all);
        }

        internal static bool Send(Object target, string name, Collider2D arg = null)
        {
            var type = target.GetType();
            MethodInfo m;
            if (!_methods.TryGetValue((type, name), out m))
            {
                var types = arg == null ? Type.EmptyTypes : new[] { typeof(Collider2D) };
                for (var t = type; m == null && t != null && (t.Namespace == null || !t.Namespace.StartsWith("UnityEngine")); t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, types, null);
                _methods[(type, name)] = m;
            }
            if (m == null) return false;
            try
            {
                var result = m.Invoke(target, arg == null ? null : new object[] { arg });
                if (result is IEnumerator && target is MonoBehaviour) ((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
            return true;
        }

        private static bool Ready(Coroutine c)
        {
            var w = c._wait;
            if (w is WaitForSeconds) return Time.time >= c._until - 0.0001f;
            if (w is Coroutine) return ((Coroutine)w)._done;
            if (w is WWW) return ((WWW)w).isDone;
            return true;
        }

        internal static void Advance(Coroutine c)
        {
            bool more;
            try { more = c._routine.MoveNext(); }
            catch (Exception e) { Console.Error.WriteLine(e); more = false; }
            if (c._done) return;
            if (!more)
            {
                c._done = true;
                foreach (var p in _routines.ToArray())
                    if (p._wait == c && !p._done && Active(p._owner)) Advance(p);
                return;
            }
            c._wait = c._routine.Current;
            c._frame = _frame;
            if (c._wait is WaitForSeconds) c._until = Time.time + ((WaitForSeconds)c._wait)._seconds;
        }
    }
}
