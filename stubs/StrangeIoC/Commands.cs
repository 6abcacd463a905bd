// Stand-in for StrangeIoC's commands and the signal command binder (the framework is not available here).
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.injector.impl;

namespace strange.extensions.command.api
{
    public interface ICommandBinder
    {
        strange.extensions.command.impl.CommandBinding Bind<T>();
    }
}

namespace strange.extensions.command.impl
{
    public class Command
    {
        public Command()
        {
        }

        /// <summary>
        /// Does nothing unless overridden, whereas StrangeIoC's Command.Execute throws a
        /// CommandException telling the subclass to override it.
        /// </summary>
        public virtual void Execute()
        {
        }
    }

    public class CommandBinding
    {
        private readonly InjectionBinder _injectionBinder;
        private readonly EventDispatcher _signal;
        private readonly List<Type> _commands = new List<Type>();
        private bool _once;

        internal CommandBinding(InjectionBinder injectionBinder, EventDispatcher signal)
        {
            _injectionBinder = injectionBinder;
            _signal = signal;
            _signal.commands.Add(Run);
        }

        public CommandBinding To<T>()
        {
            _commands.Add(typeof(T));
            return this;
        }

        public CommandBinding Once()
        {
            _once = true;
            return this;
        }

        /// <summary>
        /// Ignored here: each run creates fresh command instances, whereas StrangeIoC reuses pooled
        /// command instances across dispatches.
        /// </summary>
        public CommandBinding Pooled()
        {
            return this;
        }

        private void Run(Type[] types, object[] args)
        {
            if (_once)
                _signal.commands.Remove(Run);
            Dictionary<Type, object> extra = new Dictionary<Type, object>();
            for (int i = 0; i < types.Length; i++)
                extra[types[i]] = args[i];
            foreach (Type type in _commands)
            {
                Command command = (Command)Activator.CreateInstance(type);
                _injectionBinder.Inject(command, extra);
                command.Execute();
            }
        }
    }

    public class CommandBinder : ICommandBinder
    {
        private readonly InjectionBinder _injectionBinder;

        internal CommandBinder(InjectionBinder injectionBinder)
        {
            _injectionBinder = injectionBinder;
        }

        public CommandBinding Bind<T>()
        {
            if (_injectionBinder.Find(typeof(T), null) == null)
                _injectionBinder.Bind<T>().ToSingleton();
            return new CommandBinding(_injectionBinder, (EventDispatcher)(object)_injectionBinder.GetInstance<T>());
        }
    }
}
