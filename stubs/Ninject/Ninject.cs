// Stand-in for the Ninject container (the package is not served here).
// Only the members the project calls: NinjectModule.Bind<I>().To<C>().InSingletonScope()
// .WithConstructorArgument(name, value), StandardKernel(module) and Get<T>().
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ninject.Modules;

namespace Ninject.Modules
{
    public interface INinjectModule
    {
        void OnLoad(StandardKernel kernel);
    }

    public abstract class NinjectModule : INinjectModule
    {
        internal StandardKernel Kernel;

        public abstract void Load();

        public void OnLoad(StandardKernel kernel)
        {
            Kernel = kernel;
            Load();
        }

        public Syntax.IBindingToSyntax<T> Bind<T>()
        {
            var binding = new Syntax.Binding(typeof(T));
            // Binding the same service again replaces the earlier binding in this stub, whereas
            // Ninject keeps both bindings and then fails Get for that service because more than
            // one binding matches.
            Kernel.Bindings[typeof(T)] = binding;
            return new Syntax.BindingSyntax<T>(binding);
        }
    }
}

namespace Ninject.Syntax
{
    public interface IBindingToSyntax<T>
    {
        IBindingWhenInNamedWithOrOnSyntax<T> To<TImplementation>() where TImplementation : T;
        IBindingWhenInNamedWithOrOnSyntax<T> ToConstant(T value);
    }

    public interface IBindingWhenInNamedWithOrOnSyntax<T>
    {
        IBindingWhenInNamedWithOrOnSyntax<T> InSingletonScope();
        IBindingWhenInNamedWithOrOnSyntax<T> WithConstructorArgument(string name, object value);
    }

    internal class Binding
    {
        public Type Service;
        public Type Implementation;
        public bool Singleton;
        public object Instance;
        public Dictionary<string, object> Arguments = new Dictionary<string, object>();

        public Binding(Type service)
        {
            Service = service;
            Implementation = service;
        }
    }

    internal class BindingSyntax<T> : IBindingToSyntax<T>, IBindingWhenInNamedWithOrOnSyntax<T>
    {
        private readonly Binding binding;

        public BindingSyntax(Binding binding)
        {
            this.binding = binding;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> To<TImplementation>() where TImplementation : T
        {
            binding.Implementation = typeof(TImplementation);
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> ToConstant(T value)
        {
            binding.Implementation = value.GetType();
            binding.Singleton = true;
            binding.Instance = value;
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> InSingletonScope()
        {
            binding.Singleton = true;
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> WithConstructorArgument(string name, object value)
        {
            binding.Arguments[name] = value;
            return this;
        }
    }
}

namespace Ninject
{
    public class StandardKernel
    {
        internal readonly Dictionary<Type, Syntax.Binding> Bindings = new Dictionary<Type, Syntax.Binding>();

        public StandardKernel(params INinjectModule[] modules)
        {
            foreach (var module in modules)
                module.OnLoad(this);
        }

        public T Get<T>()
        {
            return (T)Get(typeof(T));
        }

        public object Get(Type service)
        {
            Bindings.TryGetValue(service, out var binding);
            if (binding == null)
            {
                if (service.IsInterface || service.IsAbstract)
                    throw new InvalidOperationException("Error activating " + service.Name + ": no binding is available");
                binding = new Syntax.Binding(service);
            }
            if (binding.Singleton && binding.Instance != null)
                return binding.Instance;
            var instance = Create(binding);
            if (binding.Singleton)
                binding.Instance = instance;
            return instance;
        }

        // Like Ninject, takes the constructor with the most parameters that can all be satisfied.
        private object Create(Syntax.Binding binding)
        {
            // When two satisfiable constructors have the same parameter count, this stub takes
            // whichever comes first, while Ninject throws an ActivationException for ambiguous
            // constructors.
            foreach (var ctor in binding.Implementation.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var parameters = ctor.GetParameters();
                if (!parameters.All(p => binding.Arguments.ContainsKey(p.Name) || Bindings.ContainsKey(p.ParameterType)))
                    continue;
                var args = parameters.Select(p => binding.Arguments.TryGetValue(p.Name, out var value) ? value : Get(p.ParameterType)).ToArray();
                return ctor.Invoke(args);
            }
            throw new InvalidOperationException("Error activating " + binding.Implementation.Name + ": no constructor can be satisfied");
        }
    }
}
