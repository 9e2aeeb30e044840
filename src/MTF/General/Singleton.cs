/*
 * Provides dependency-gated singletons for plain C# classes. The static constructor runs on first
 * use of any static member of Singleton<T>. It waits for the dependencies of T, then constructs T
 * and registers it. Until then Instance is null, and callers can queue work through WaitFor.
 */
namespace Pelsara.MTF.General
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Pelsara.Framework.Services;
    using Pelsara.Framework.TweakPanel;
    using UnityEngine;

    public abstract class Singleton<T> : ISingleton where T : Singleton<T>, new()
    {
        /// <summary>
        /// Creation is deferred to the dependency callback, so reading Instance can return null
        /// while dependencies are still pending.
        /// </summary>
        static Singleton()
        {
            WaitForDependencies(CreateObject);
        }

        private static void CreateObject()
        {
            T instance = new T();
            RegisterInstance(instance);
        }

        private static readonly List<Action> callbacks = new List<Action>();
        private static T instance = null;

        protected Singleton()
        {
        }

        public static T Instance
        {
            get { return instance; }
        }

        protected virtual void OnCreated()
        {
        }

        /// <summary>
        /// A second, distinct instance is rejected with an error, and the first one stays
        /// registered. Listeners run before tweak-panel registration, service registration and
        /// OnCreated, so a queued callback already sees the instance but not the services this
        /// method registers.
        /// </summary>
        protected static void RegisterInstance(T instance)
        {
            if (Singleton<T>.instance == instance)
            {
                return;
            }

            if (Singleton<T>.instance != null)
            {
                Debug.LogErrorFormat("Registered instance of type {0} twice", typeof(T).Name);
                return;
            }

            Singleton<T>.instance = instance;

            NotifyListeners();

            if (typeof(T).GetCustomAttributes(typeof(TweakableClassAttribute), true).Length > 0)
            {
                TweakPanel.RegisterTweakableObject(instance);
            }


            ServiceUtility.RegisterServices(instance);

            instance.OnCreated();
        }

        private static void NotifyListeners()
        {
            for (int i = 0; i < callbacks.Count; ++i)
            {
                callbacks[i].Invoke();
            }

            callbacks.Clear();
        }

        /// <summary>
        /// Runs the callback at once if the instance exists; otherwise it is held until
        /// registration, and each queued callback runs once.
        /// </summary>
        public static void WaitFor(Action callback)
        {
            if (instance != null)
            {
                callback.Invoke();
            }
            else
            {
                callbacks.Add(callback);
            }
        }

        protected static void WaitForDependencies(Action callback)
        {
            DependenciesExtensions.WaitForDependencies(typeof(T), callback, false);
        }
    }
}
