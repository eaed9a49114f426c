/*
 * Stand-in for StyletIoC, the dependency container of the Stylet package, which the package
 * registry does not serve. Only the members the program calls: bindings to a type (optionally in
 * singleton scope) or to an instance, modules, self-binding of the concrete types of the builder's
 * assemblies, and constructor injection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace StyletIoC
{
    public class StyletIoCRegistrationException : Exception
    {
        public StyletIoCRegistrationException(string message) : base(message) { }
    }

    public interface IContainer
    {
        T Get<T>();
    }

    public interface IInSingletonScopeBinding
    {
        void InSingletonScope();
    }

    public interface IBindTo
    {
        IInSingletonScopeBinding To<TImplementation>();
        void ToInstance(object instance);
    }

    public interface IStyletIoCBuilder
    {
        List<Assembly> Assemblies { get; }
        void AddModule(StyletIoCModule module);
    }

    internal class Binding : IBindTo, IInSingletonScopeBinding
    {
        public Type Service;
        public Type Implementation;
        public bool Singleton;
        public bool HasInstance;
        public object Instance;

        public IInSingletonScopeBinding To<TImplementation>()
        {
            Implementation = typeof(TImplementation);
            return this;
        }

        public void ToInstance(object instance)
        {
            Instance = instance;
            HasInstance = true;
        }

        public void InSingletonScope()
        {
            Singleton = true;
        }
    }

    public abstract class StyletIoCModule
    {
        internal readonly List<Binding> Bindings = new List<Binding>();

        protected IBindTo Bind<TService>()
        {
            var binding = new Binding { Service = typeof(TService) };
            Bindings.Add(binding);
            return binding;
        }

        protected abstract void Load();

        internal void AddToBuilder(StyletIoCBuilder builder)
        {
            Load();
            builder.Bindings.AddRange(Bindings);
        }
    }

    public class StyletIoCBuilder : IStyletIoCBuilder
    {
        internal readonly List<Binding> Bindings = new List<Binding>();

        public List<Assembly> Assemblies { get; } = new List<Assembly>();

        public IBindTo Bind<TService>()
        {
            var binding = new Binding { Service = typeof(TService) };
            Bindings.Add(binding);
            return binding;
        }

        public void AddModule(StyletIoCModule module)
        {
            module.AddToBuilder(this);
        }

        public IContainer BuildContainer()
        {
            return new Container(Bindings, Assemblies);
        }
    }

    internal class Container : IContainer
    {
        private readonly Dictionary<Type, Binding> _bindings = new Dictionary<Type, Binding>();
        private readonly List<Assembly> _assemblies;

        public Container(IEnumerable<Binding> bindings, IEnumerable<Assembly> assemblies)
        {
            foreach (var binding in bindings)
            {
                _bindings[binding.Service] = binding;
            }
            _assemblies = assemblies.ToList();
            _bindings[typeof(IContainer)] = new Binding { Service = typeof(IContainer), HasInstance = true, Instance = this };
        }

        public T Get<T>()
        {
            return (T)Get(typeof(T));
        }

        private object Get(Type type)
        {
            if (_bindings.TryGetValue(type, out var binding))
            {
                if (binding.HasInstance)
                    return binding.Instance;
                if (!binding.Singleton)
                    return Create(binding.Implementation);
                lock (binding)
                {
                    if (!binding.HasInstance)
                    {
                        binding.Instance = Create(binding.Implementation);
                        binding.HasInstance = true;
                    }
                    return binding.Instance;
                }
            }
            if (type.IsClass && !type.IsAbstract && _assemblies.Contains(type.Assembly))
                return Create(type);
            throw new StyletIoCRegistrationException($"No registrations found for service {type.FullName}.");
        }

        private object Create(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var arguments = constructor.GetParameters().Select(p => Get(p.ParameterType)).ToArray();
            return constructor.Invoke(arguments);
        }
    }
}
