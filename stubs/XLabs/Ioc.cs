// Stand-in for XLabs.Ioc: a container that registers types, instances and factories, and the
// global Resolver the app resolves its services through.
using System;
using System.Collections.Generic;

namespace XLabs.Ioc
{
    public interface IResolver
    {
        T Resolve<T>() where T : class;
    }

    public interface IDependencyContainer
    {
        IResolver GetResolver();
        IDependencyContainer Register<T>(T instance) where T : class;
        IDependencyContainer Register<T>(Func<IResolver, T> func) where T : class;
        IDependencyContainer Register<T, TImpl>() where T : class where TImpl : class, T;
        IDependencyContainer RegisterSingle<T, TImpl>() where T : class where TImpl : class, T;
    }

    /// <summary>
    /// Each type has one registration, the last one made: a factory called on every resolve.
    /// </summary>
    public class SimpleContainer : IDependencyContainer, IResolver
    {
        private readonly Dictionary<Type, Func<object>> _factories = new Dictionary<Type, Func<object>>();

        public IResolver GetResolver() => this;

        public IDependencyContainer Register<T>(T instance) where T : class => Add<T>(() => instance);

        public IDependencyContainer Register<T>(Func<IResolver, T> func) where T : class => Add<T>(() => func(this));

        public IDependencyContainer Register<T, TImpl>() where T : class where TImpl : class, T =>
            Add<T>(() => Activator.CreateInstance<TImpl>());

        public IDependencyContainer RegisterSingle<T, TImpl>() where T : class where TImpl : class, T
        {
            var single = new Lazy<TImpl>(Activator.CreateInstance<TImpl>);
            return Add<T>(() => single.Value);
        }

        /// <summary>
        /// Null when T is not registered.
        /// </summary>
        public T Resolve<T>() where T : class
        {
            Func<object> factory;
            lock (_factories)
            {
                _factories.TryGetValue(typeof(T), out factory);
            }
            return factory?.Invoke() as T;
        }

        private IDependencyContainer Add<T>(Func<object> factory)
        {
            lock (_factories)
            {
                _factories[typeof(T)] = factory;
            }
            return this;
        }
    }

    public static class Resolver
    {
        private static IResolver _resolver;

        public static void SetResolver(IResolver resolver) => _resolver = resolver;

        public static T Resolve<T>() where T : class => _resolver.Resolve<T>();
    }
}
