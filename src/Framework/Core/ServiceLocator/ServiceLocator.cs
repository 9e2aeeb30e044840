using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Framework.Core.ServiceLocator
{
    /// <summary>
    /// The game's one service locator. Services are kept by lookup type and optional id. A service
    /// is Registered from the moment it is added and Ready as soon as it can be used: at once, or
    /// for an <see cref="IAsyncService"/> only while its IsServiceReady is true. Waits by type
    /// (WaitForInstance) are kept until their type reaches the state asked for, then run once.
    /// </summary>
    public class ServiceLocator : IServiceLocator
    {
        private static ServiceLocator instance;

        private readonly Dictionary<(Type, object), Registration> registrations = new Dictionary<(Type, object), Registration>();

        private readonly List<(Type type, ServiceInstanceState state, Action<Type, object> callback)> waits = new List<(Type, ServiceInstanceState, Action<Type, object>)>();

        public static ServiceLocator Instance
        {
            get { return instance ?? (instance = new ServiceLocator()); }
        }

        /// <summary>
        /// Gets the instance registered under T. With getChildServiceForServiceRequest set and
        /// nothing registered under T itself, gets one registered under a type assignable to T.
        /// </summary>
        public T GetInstance<T>(bool allowNullService = true, bool getChildServiceForServiceRequest = false) where T : class
        {
            Registration registration = Find(typeof(T), null);

            if (registration == null && getChildServiceForServiceRequest)
            {
                foreach (Registration candidate in registrations.Values)
                {
                    if (candidate.Id == null && typeof(T).IsAssignableFrom(candidate.Type))
                    {
                        registration = candidate;
                        break;
                    }
                }
            }

            return (T)Resolve(typeof(T), registration, allowNullService);
        }

        T IServiceLocator.GetInstance<T>(bool allowNullService)
        {
            return GetInstance<T>(allowNullService, false);
        }

        public T GetInstance<T>(object id, bool allowNullService = true) where T : class
        {
            return (T)GetInstance(typeof(T), id, allowNullService);
        }

        public object GetInstance(Type type, object id, bool allowNullService = true)
        {
            return Resolve(type, Find(type, id), allowNullService);
        }

        public Registration RegisterNullService<T, C>() where C : T
        {
            return Register<T, C>();
        }

        public Registration Register<T, C>() where C : T
        {
            return Register<T, C>(null);
        }

        public Registration Register<T>(IServiceFactory factory)
        {
            return Register<T>(null, factory);
        }

        public Registration Register<T, C>(object id) where C : T
        {
            return Add(new Registration(typeof(T), id, null, () => Activator.CreateInstance(typeof(C))));
        }

        public Registration Register<T>(object id, IServiceFactory factory)
        {
            return Add(new Registration(typeof(T), id, null, factory.Create));
        }

        public Registration RegisterPrefab<T>(GameObject prefab) where T : Component
        {
            return RegisterPrefab<T>(prefab, null);
        }

        public Registration RegisterPrefab<T>(GameObject prefab, object id) where T : Component
        {
            GameObject serviceObject = UnityEngine.Object.Instantiate(prefab);
            return Add(new Registration(typeof(T), id, serviceObject.GetComponent<T>()));
        }

        public void RegisterInstance<T>(T instance)
        {
            RegisterInstance(typeof(T), instance);
        }

        public void RegisterInstance<T>(T instance, object id)
        {
            Add(new Registration(typeof(T), id, instance));
        }

        /// <summary>
        /// Registers instance under the given lookup type (used by ServiceUtility for each
        /// attributed type).
        /// </summary>
        public void RegisterInstance(Type type, object instance)
        {
            Add(new Registration(type, null, instance));
        }

        public void Remove<T>()
        {
            Remove(typeof(T));
        }

        public void Remove<T>(object id)
        {
            registrations.Remove((typeof(T), id));
        }

        public void Remove(Type type)
        {
            registrations.Remove((type, null));
        }

        /// <summary>
        /// Also drops the callbacks still waiting for a service: they waited for instances that are gone.
        /// </summary>
        public void RemoveAll()
        {
            registrations.Clear();
            waits.Clear();
        }

        public bool HasService<T>()
        {
            return HasService(typeof(T));
        }

        public bool HasService(Type type)
        {
            return Find(type, null) != null;
        }

        public bool IsServiceReady<T>()
        {
            return IsServiceReady(typeof(T));
        }

        public bool IsServiceReady(Type type)
        {
            return GetState(type) == ServiceInstanceState.Ready;
        }

        /// <summary>
        /// Calls back with (type, instance) once a service is registered under T and has reached
        /// state: at once if it already has.
        /// </summary>
        public void WaitForInstance<T>(ServiceInstanceState state, Action<Type, object> callback)
        {
            WaitForInstance(typeof(T), state, callback);
        }

        public void WaitForInstance(Type type, ServiceInstanceState state, Action<Type, object> callback)
        {
            if (GetState(type) >= state)
            {
                callback(type, Find(type, null).GetInstance());
                return;
            }

            waits.Add((type, state, callback));
        }

        /// <summary>
        /// Called by an <see cref="IAsyncService"/> when it has become ready: runs the waits of
        /// every type that it is registered under.
        /// </summary>
        public void ReportInstanceReady<T>(T instance)
        {
            var types = new List<Type>();
            foreach (Registration registration in registrations.Values)
            {
                if (registration.Id == null && ReferenceEquals(registration.GetInstance(), instance))
                {
                    types.Add(registration.Type);
                }
            }

            foreach (Type type in types)
            {
                RunWaits(type);
            }
        }

        /// <summary>
        /// Removes registration if it is still the one kept under its key.
        /// </summary>
        internal void Remove(Registration registration)
        {
            if (Find(registration.Type, registration.Id) == registration)
            {
                registrations.Remove((registration.Type, registration.Id));
            }
        }

        private Registration Add(Registration registration)
        {
            registrations[(registration.Type, registration.Id)] = registration;

            if (registration.Id == null)
            {
                RunWaits(registration.Type);
            }

            return registration;
        }

        private Registration Find(Type type, object id)
        {
            Registration registration;
            registrations.TryGetValue((type, id), out registration);
            return registration;
        }

        private static object Resolve(Type type, Registration registration, bool allowNullService)
        {
            object service = registration != null ? registration.GetInstance() : null;

            if (service == null && !allowNullService)
            {
                throw new InvalidOperationException("No service registered for " + type.Name);
            }

            return service;
        }

        private ServiceInstanceState GetState(Type type)
        {
            Registration registration = Find(type, null);
            if (registration == null)
            {
                return ServiceInstanceState.None;
            }

            IAsyncService asyncService = registration.GetInstance() as IAsyncService;
            return asyncService != null && !asyncService.IsServiceReady ? ServiceInstanceState.Registered : ServiceInstanceState.Ready;
        }

        private void RunWaits(Type type)
        {
            ServiceInstanceState state = GetState(type);
            var due = waits.FindAll(wait => wait.type == type && wait.state <= state);
            waits.RemoveAll(wait => wait.type == type && wait.state <= state);

            object service = state == ServiceInstanceState.None ? null : Find(type, null).GetInstance();
            foreach (var wait in due)
            {
                wait.callback(type, service);
            }
        }
    }
}
