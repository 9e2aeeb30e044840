/*
 * Gives a MonoBehaviour type a single registered scene instance. Awake registers the component and
 * its services, then runs the callbacks queued through WaitFor once. OnDestroy clears the slot and
 * unregisters services only when the destroyed component is the registered one. A rejected
 * duplicate therefore leaves the live instance intact.
 */
namespace Pelsara.MTF.General
{
    using System;
    using System.Collections.Generic;
    using Pelsara.Framework.Services;
    using Pelsara.Framework.TweakPanel;
    using UnityEngine;

    public abstract class SingletonBehaviour<T> : MonoBehaviour, ISingleton where T : MonoBehaviour
    {
        [NonSerialized]
        private static T instance = null;

        [NonSerialized]
        private static readonly List<Action> callbacks = new List<Action>();

        protected SingletonBehaviour()
        {
        }

        /// <summary>
        /// Outside play mode the field is refreshed by a scene search on every get, so edit-time
        /// tools find an object without depending on Awake registration.
        /// </summary>
        public static T Instance
        {
            get
            {
                if (!Application.isPlaying)
                {
                    instance = FindObjectOfType<T>();
                }

                return instance;
            }
        }

        protected virtual void Awake()
        {
            this.RegisterInstance();
        }

        protected virtual void OnDestroy()
        {
            if (instance != (T)(object)this)
            {
                return;
            }

            instance = null;
            ServiceUtility.UnregisterServices(this);
        }

        /// <summary>
        /// Unlike Singleton&lt;T&gt;, services are registered before listeners run, so a WaitFor
        /// callback can already use them. A second instance logs an error with itself as the
        /// context object and is not registered.
        /// </summary>
        protected static void RegisterInstance(T instance)
        {
            if (SingletonBehaviour<T>.instance != null && SingletonBehaviour<T>.instance == instance)
            {
                return;
            }

            if (SingletonBehaviour<T>.instance != null)
            {
                Debug.LogErrorFormat(instance, "Registered instance of type {0} twice", typeof(T).Name);
                return;
            }

            SingletonBehaviour<T>.instance = instance;

            ServiceUtility.RegisterServices(instance);

            NotifyListeners();
        }

        /// <summary>
        /// The cast through object is needed because T is only constrained to MonoBehaviour, not to
        /// this class.
        /// </summary>
        protected void RegisterInstance()
        {
            RegisterInstance((T)(object)this);
        }

        private static void NotifyListeners()
        {
            for (int i = 0; i < callbacks.Count; ++i)
            {
                callbacks[i].Invoke();
            }

            callbacks.Clear();
        }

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
