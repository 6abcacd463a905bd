// Stand-in for StrangeIoC's signals (the framework is not available here).
using System;
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.impl;

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
    public class EventDispatcher
    {
        private readonly List<Delegate> _listeners = new List<Delegate>();
        internal readonly List<Action<Type[], object[]>> commands = new List<Action<Type[], object[]>>();

        internal void Add(Delegate listener)
        {
            if (!_listeners.Contains(listener))
                _listeners.Add(listener);
        }

        internal void Remove(Delegate listener)
        {
            _listeners.Remove(listener);
        }

        internal Delegate[] Listeners()
        {
            return _listeners.ToArray();
        }

        internal void RunCommands(Type[] types, params object[] args)
        {
            foreach (Action<Type[], object[]> run in commands.ToArray())
                run(types, args);
        }
    }
}

namespace strange.extensions.signal.impl
{
    /// <summary>
    /// Unlike StrangeIoC's signals, these have no AddOnce for a listener that should run a single
    /// time.
    /// </summary>
    public class Signal : EventDispatcher
    {
        public Signal()
        {
        }

        public void AddListener(Action listener) { Add(listener); }

        public void RemoveListener(Action listener) { Remove(listener); }

        public void Dispatch()
        {
            foreach (Action listener in Listeners())
                listener();
            RunCommands(Type.EmptyTypes);
        }
    }

    public class Signal<T> : EventDispatcher
    {
        public void AddListener(Action<T> listener) { Add(listener); }

        public void RemoveListener(Action<T> listener) { Remove(listener); }

        public void Dispatch(T a)
        {
            foreach (Action<T> listener in Listeners())
                listener(a);
            RunCommands(new[] { typeof(T) }, a);
        }
    }

    public class Signal<T, U> : EventDispatcher
    {
        public void AddListener(Action<T, U> listener) { Add(listener); }

        public void RemoveListener(Action<T, U> listener) { Remove(listener); }

        public void Dispatch(T a, U b)
        {
            foreach (Action<T, U> listener in Listeners())
                listener(a, b);
            RunCommands(new[] { typeof(T), typeof(U) }, a, b);
        }
    }

    /// <summary>
    /// StrangeIoC also offers a four-argument Signal, but this stub stops at three type arguments.
    /// </summary>
    public class Signal<T, U, V> : EventDispatcher
    {
        public void AddListener(Action<T, U, V> listener) { Add(listener); }

        public void RemoveListener(Action<T, U, V> listener) { Remove(listener); }

        public void Dispatch(T a, U b, V c)
        {
            foreach (Action<T, U, V> listener in Listeners())
                listener(a, b, c);
            RunCommands(new[] { typeof(T), typeof(U), typeof(V) }, a, b, c);
        }
    }
}
