// Stand-in for StrangeIoC's contexts and ContextView (the framework is not available here).
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.impl;

namespace strange.extensions.context.api
{
    /// <summary>
    /// Only AUTOMATIC exists here; StrangeIoC also has flags that leave mapping or launch to be
    /// started by hand.
    /// </summary>
    public enum ContextStartupFlags
    {
        AUTOMATIC = 0
    }
}

namespace strange.extensions.context.impl
{
    public class Context
    {
        public static Context firstContext;
        private static readonly List<Context> _live = new List<Context>();

        public InjectionBinder injectionBinder { get; private set; }
        public CommandBinder commandBinder { get; private set; }
        public MediationBinder mediationBinder { get; private set; }

        public Context(MonoBehaviour view) : this(view, ContextStartupFlags.AUTOMATIC)
        {
        }

        public Context(MonoBehaviour view, ContextStartupFlags flags)
        {
            if (firstContext == null)
                firstContext = this;
            _live.Add(this);
            injectionBinder = new InjectionBinder();
            commandBinder = new CommandBinder(injectionBinder);
            mediationBinder = new MediationBinder(injectionBinder);
            mapBindings();
            Launch();
        }

        protected virtual void mapBindings()
        {
        }

        protected virtual void Launch()
        {
        }

        internal void Remove()
        {
            if (_live.Remove(this) && _live.Count == 0)
            {
                firstContext = null;
                InjectionBinder.cross.Clear();
            }
        }
    }

    public class ContextView : MonoBehaviour
    {
        public Context context;

        public ContextView()
        {
        }

        protected virtual void OnDestroy()
        {
            if (context != null)
                context.Remove();
        }
    }
}
