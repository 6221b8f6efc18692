// Stand-in for Ninject, which no registry here serves: a kernel that builds a type through its binding,
// or through its constructor with each parameter built in turn.
using System;
using System.Collections.Generic;

namespace Ninject
{
    public interface IKernel : IDisposable
    {
        BindingSyntax<T> Bind<T>();
        object Get(Type service);
    }

    public class BindingSyntax<T>
    {
        StandardKernel kernel;

        public BindingSyntax(StandardKernel kernel)
        {
            this.kernel = kernel;
        }

        public void To<TImplementation>() where TImplementation : T
        {
            kernel.Bindings[typeof(T)] = () => kernel.Get(typeof(TImplementation));
        }

        public void ToMethod(Func<Activation.IContext, T> method)
        {
            kernel.Bindings[typeof(T)] = () => method(kernel);
        }
    }

    public class StandardKernel : IKernel, Activation.IContext
    {
        public Dictionary<Type, Func<object>> Bindings = new Dictionary<Type, Func<object>>();

        public BindingSyntax<T> Bind<T>()
        {
            return new BindingSyntax<T>(this);
        }

        public object Get(Type service)
        {
            Func<object> binding;
            if (Bindings.TryGetValue(service, out binding))
            {
                return binding();
            }
            var constructors = service.GetConstructors();
            if (service.IsAbstract || constructors.Length == 0)
            {
                // An unbound interface or abstract type gives null in this stub, whereas Ninject
                // throws an ActivationException.
                return null;
            }
            // The stub takes the first public constructor, whereas Ninject picks the one with the
            // most parameters it can resolve.
            return constructors[0].Invoke(Array.ConvertAll(constructors[0].GetParameters(), p => Get(p.ParameterType)));
        }

        public void Dispose()
        {
            Bindings.Clear();
        }
    }
}

namespace Ninject.Activation
{
    public interface IContext
    {
    }
}
