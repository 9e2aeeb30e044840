/*
 * Gives on-demand access to the service of type T held by the ServiceLocator, and lets callers
 * defer work until that service is registered or ready. Reference, Exists and IsReady query the
 * locator on every read and never cache the result. WaitForInstance dispatches on the requested
 * state. If the locator already reports that state, the callback runs at once. Otherwise the
 * callback is stored in a field and the locator is handed a private handler, which invokes the
 * stored callback with a fresh Reference and then clears it.
 */
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;

namespace Pelsara.Framework.Services
{
    public struct VolatileServiceReference<T> where T : class
    {
        public delegate void OnReferenceStateDelegate(T instance);
        /// <summary>
        /// Each slot holds at most one pending callback, so a second wait for the same state before
        /// the first fires replaces the earlier callback.
        /// </summary>
        private OnReferenceStateDelegate onReferenceRegisteredCallback;
        private OnReferenceStateDelegate onReferenceReadyCallback;
        
        public T Reference { get { return ServiceLocator.Instance.GetInstance<T>(getChildServiceForServiceRequest: true); } }
        public bool Exists { get { return ServiceLocator.Instance.HasService<T>(); } }

        private void OnInstanceRegistered(System.Type serviceType, object serviceInstance)
        {
            // The handler ignores the locator's arguments and reads Reference again, then clears
            // the slot so the callback fires only once.
            onReferenceRegisteredCallback(Reference);
            onReferenceRegisteredCallback = null;
        }

        private void OnInstanceReady(System.Type serviceType, object serviceInstance)
        {
            onReferenceReadyCallback(Reference);
            onReferenceReadyCallback = null;
        }

        private void WaitForInstanceRegistered(OnReferenceStateDelegate callback)
        {
            if (ServiceLocator.Instance.HasService<T>())
            {
                callback(Reference);
            }
            else
            {
                // The callback has to be stored before the handler is passed on, because a
                // delegate to an instance method of a struct boxes a copy of the struct as it is
                // at that moment.
                onReferenceRegisteredCallback = callback;

                ServiceLocator.Instance.WaitForInstance<T>(ServiceInstanceState.Registered, OnInstanceRegistered);
            }
        }

        private void WaitForInstanceReady(OnReferenceStateDelegate callback)
        {
            if (ServiceLocator.Instance.IsServiceReady<T>())
            {
                callback(Reference);
            }
            else
            {
                onReferenceReadyCallback = callback;

                ServiceLocator.Instance.WaitForInstance<T>(ServiceInstanceState.Ready, OnInstanceReady);
            }
        }

        public void WaitForInstance(OnReferenceStateDelegate callback, ServiceInstanceState state = ServiceInstanceState.Ready)
        {
            switch (state)
            {
                case ServiceInstanceState.Registered:
                    WaitForInstanceRegistered(callback);
                    break;
                case ServiceInstanceState.Ready:
                    WaitForInstanceReady(callback);
                    break;
                // For any other state the error is logged and the callback is never invoked.
                default:
                    Debug.LogError("Invalid service instance state: " + state);
                    break;
            }
        }

        public bool IsReady { get { return ServiceLocator.Instance.IsServiceReady<T>(); } }

        /// <summary>
        /// Each conversion performs a new locator lookup rather than returning a stored value.
        /// </summary>
        public static implicit operator T(VolatileServiceReference<T> serviceReference)
        {
            return serviceReference.Reference;
        }
    }
}
