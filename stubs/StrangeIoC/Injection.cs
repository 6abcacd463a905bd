// Stand-in for StrangeIoC's injection: the Inject attribute and the injection binder (the framework is not available here).
using System;
using System.Collections.Generic;
using System.Reflection;
using strange.extensions.injector.api;

[AttributeUsage(AttributeTargets.Property)]
public class Inject : Attribute
{
    public object name;

    public Inject()
    {
    }

    public Inject(object name)
    {
        this.name = name;
    }
}

namespace strange.extensions.injector.api
{
    public interface IInjectionBinder
    {
        strange.extensions.injector.impl.InjectionBinding Bind<T>();
        T GetInstance<T>();
    }

    public class InjectionException : Exception
    {
        public InjectionException(string message) : base(message)
        {
        }
    }
}

namespace strange.extensions.injector.impl
{
    public class InjectionBinding
    {
        internal readonly Type type;
        internal object name;
        private object _value;
        private bool _hasValue;
        private bool _singleton;

        internal InjectionBinding(Type type)
        {
            this.type = type;
        }

        public InjectionBinding ToValue(object value)
        {
            _value = value;
            _hasValue = true;
            return this;
        }

        public InjectionBinding ToName(object name)
        {
            this.name = name;
            return this;
        }

        public InjectionBinding ToSingleton()
        {
            _singleton = true;
            return this;
        }

        public InjectionBinding CrossContext()
        {
            InjectionBinder.cross.Add(this);
            return this;
        }

        internal object GetValue()
        {
            if (_hasValue)
                return _value;
            // Instances created here get no injection of their own Inject properties, whereas
            // StrangeIoC's binder injects each instance it builds.
            object instance = Activator.CreateInstance(type);
            if (_singleton)
            {
                _value = instance;
                _hasValue = true;
            }
            return instance;
        }
    }

    public class InjectionBinder : IInjectionBinder
    {
        internal static readonly List<InjectionBinding> cross = new List<InjectionBinding>();
        private readonly List<InjectionBinding> _bindings = new List<InjectionBinding>();

        public InjectionBinding Bind<T>()
        {
            InjectionBinding binding = new InjectionBinding(typeof(T));
            _bindings.Add(binding);
            return binding;
        }

        public T GetInstance<T>()
        {
            return (T)GetInstance(typeof(T));
        }

        public object GetInstance(Type type)
        {
            return GetInstance(type, null);
        }

        internal InjectionBinding Find(Type type, object name)
        {
            return Find(_bindings, type, name) ?? Find(cross, type, name);
        }

        private static InjectionBinding Find(List<InjectionBinding> bindings, Type type, object name)
        {
            for (int i = bindings.Count - 1; i >= 0; i--)
                if (bindings[i].type == type && Equals(bindings[i].name, name))
                    return bindings[i];
            return null;
        }

        private object GetInstance(Type type, object name)
        {
            InjectionBinding binding = Find(type, name);
            if (binding == null)
                throw new InjectionException("No binding for " + type.FullName + (name == null ? "" : " named " + name));
            return binding.GetValue();
        }

        internal void Inject(object target, Dictionary<Type, object> extra)
        {
            foreach (PropertyInfo property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Inject attribute = (Inject)Attribute.GetCustomAttribute(property, typeof(Inject), true);
                if (attribute == null)
                    continue;
                object value;
                if (attribute.name != null || extra == null || !extra.TryGetValue(property.PropertyType, out value))
                    value = GetInstance(property.PropertyType, attribute.name);
                property.SetValue(target, value);
            }
        }
    }
}
