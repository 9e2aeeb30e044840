using UnityEngine;
using System;

namespace Pelsara.Framework.Core.ServiceLocator
{
    /// <summary>
    /// Lookups take an optional id to tell apart several registrations of the same type. Every
    /// GetInstance overload defaults allowNullService to true, so a caller that leaves it out
    /// accepts a null service. Register&lt;T, C&gt; requires C : T, so the type built must be
    /// assignable to the lookup type at compile time. Register&lt;T&gt;(IServiceFactory) puts no
    /// constraint on T. RegisterPrefab needs T to be a Component, since the service comes from a
    /// GameObject built from the prefab.
    /// </summary>
    public interface IServiceLocator
    {
        /// <summary>
        /// Gets the singleton registered instance of type T.
        /// </summary>
        T GetInstance<T>(bool allowNullService = true) where T : class;

        /// <summary>
        /// Gets the singleton registered instance of type T with registration id.
        /// </summary>
        T GetInstance<T>(object id, bool allowNullService = true) where T : class;

        /// <summary>
        /// Gets an instance with type and registration id.
        /// </summary>
        object GetInstance(Type type, object id, bool allowNullService = true);

        /// <summary>
        /// Registers a null service for T.
        /// </summary>
        Registration RegisterNullService<T, C>() where C : T;

        /// <summary>
        /// Registers a singleton service that is lazily instantiated.
        /// If another singleton registration of T already exists, it will be overridden.
        /// </summary>
        /// <typeparam name="T">The type you want to use to look up the registration with</typeparam>
        /// <typeparam name="C">The type to instantiate</typeparam>
        Registration Register<T, C>() where C : T;

        /// <summary>
        /// Registers a singleton service that is lazily instantiated.
        /// If another singleton registration of T already exists, it will be overridden.
        /// </summary>
        /// <typeparam name="T">The type to look up the registration with</typeparam>
        Registration Register<T>(IServiceFactory factory);

        /// <summary>
        /// Registers a singleton service that is lazily instantiated.
        /// </summary>
        /// <typeparam name="T">The type you want to use to look up the registration with</typeparam>
        /// <typeparam name="C">The type to instantiate</typeparam>
        /// <param name="id">The id you want to use to look up the registration with</param>
        Registration Register<T, C>(object id) where C : T;

        /// <summary>
        /// Registers a singleton service that is lazily instantiated.
        /// </summary>
        /// <typeparam name="T">The type you want to use to look up the registration with</typeparam>
        /// <param name="id">The id you want to use to look up the registration with</param>
        Registration Register<T>(object id, IServiceFactory factory);

        /// <summary>
        /// Registers a singleton service by instantiating a prefab with a component of type <typeparamref name="T"/>.
        /// The <see cref="GameObject"/> will be instantiated immediately the registration is made.
        /// </summary>
        /// <typeparam name="T">The Type that is registered, should be a component on the prefab</typeparam>
        Registration RegisterPrefab<T>(GameObject prefab) where T : Component;

        /// <summary>
        /// Registers a singleton service by instantiating a prefab with a component of type <typeparamref name="T"/>.
        /// The <see cref="GameObject"/> will be instantiated immediately the registration is made.
        /// </summary>
        /// <param name="id">The id of the registration</param>
        /// <typeparam name="T">The Type that is registered, should be a component on the prefab</typeparam>
        Registration RegisterPrefab<T>(GameObject prefab, object id) where T : Component;

        /// <summary>
        /// Registers instance for later use.
        /// </summary>
        /// <param name="instance">Reqistered instance.</param>
        /// <typeparam name="T">Class type to register.</typeparam>
        void RegisterInstance<T>(T instance);

        /// <summary>
        /// Registers instance for later use.
        /// </summary>
        /// <param name="instance">Reqistered instance.</param>
        /// <typeparam name="T">Class type to register.</typeparam>
        /// <param name="id">Registration id.</param>
        void RegisterInstance<T>(T instance, object id);

        /// <summary>
        /// Unregisters previously registered instance.
        /// </summary>
        /// <typeparam name="T">Class type to unregister.</typeparam>
        void Remove<T>();

        /// <summary>
        /// Unregisters previously registered instance.
        /// </summary>
        /// <typeparam name="T">Class type to unregister.</typeparam>
        /// <param name="id">Registration id.</param>
        void Remove<T>(object id);

        /// <summary>
        /// Removes all registered instances.
        /// </summary>
        void RemoveAll();
    }

    /// <summary>
    /// None is 0, so a field of this type that was never set reads as None. The values rise from
    /// None through Registered to Ready; keep that order for any code that compares them as
    /// numbers.
    /// </summary>
    public enum ServiceInstanceState
    {
        None = 0,
        Registered = 1,
        Ready = 2
    }


    /// <summary>
    /// GetInstance returns object, so callers cast it to the registered type. A registration is
    /// IDisposable, so its lifetime can end through Dispose or a using block.
    /// </summary>
    public interface IServiceRegistration : IDisposable
    {
        object GetInstance();
    }
}
