// Stand-in for StrangeIoC's views, mediators and the mediation binder (the framework is not available here).
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.context.impl;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;

namespace strange.extensions.mediation.api
{
    public interface IMediationBinder
    {
        strange.extensions.mediation.impl.MediationBinding Bind<T>();
    }
}

namespace strange.extensions.mediation.impl
{
    public class Mediator : MonoBehaviour
    {
        public Mediator()
        {
        }

        public virtual void PreRegister()
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }

    public class View : MonoBehaviour
    {
        private List<Mediator> _mediators;

        public View()
        {
        }

        protected virtual void Awake()
        {
            RegisterWithContext();
        }

        protected virtual void Start()
        {
            RegisterWithContext();
        }

        protected virtual void OnDestroy()
        {
            List<Mediator> mediators = _mediators;
            _mediators = null;
            if (mediators != null)
                foreach (Mediator mediator in mediators)
                    mediator.OnRemove();
        }

        private void RegisterWithContext()
        {
            if (_mediators != null)
                return;
            // With no ContextView found above it, the view stays unmediated here; StrangeIoC
            // instead, on the Start attempt, falls back to Context.firstContext and throws when
            // there is none.
            for (Transform t = transform; t != null; t = t.parent)
            {
                ContextView root = t.GetComponent<ContextView>();
                if (root != null)
                {
                    if (root.context != null)
                        _mediators = root.context.mediationBinder.Mediate(this);
                    return;
                }
            }
        }
    }

    public class MediationBinding
    {
        internal readonly List<Type> mediators = new List<Type>();

        public MediationBinding To<T>()
        {
            mediators.Add(typeof(T));
            return this;
        }
    }

    public class MediationBinder : IMediationBinder
    {
        private readonly InjectionBinder _injectionBinder;
        private readonly Dictionary<Type, MediationBinding> _bindings = new Dictionary<Type, MediationBinding>();

        internal MediationBinder(InjectionBinder injectionBinder)
        {
            _injectionBinder = injectionBinder;
        }

        public MediationBinding Bind<T>()
        {
            MediationBinding binding = new MediationBinding();
            _bindings[typeof(T)] = binding;
            return binding;
        }

        internal List<Mediator> Mediate(View view)
        {
            _injectionBinder.Inject(view, null);
            List<Mediator> list = new List<Mediator>();
            MediationBinding binding;
            if (!_bindings.TryGetValue(view.GetType(), out binding))
                return list;
            Dictionary<Type, object> extra = new Dictionary<Type, object> { { view.GetType(), view } };
            foreach (Type type in binding.mediators)
            {
                Mediator mediator = (Mediator)view.gameObject.AddComponent(type);
                list.Add(mediator);
                mediator.PreRegister();
                _injectionBinder.Inject(mediator, extra);
                mediator.OnRegister();
            }
            return list;
        }
    }
}
