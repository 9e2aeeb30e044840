namespace Pelsara.Framework.Core.ServiceLocator
{
    /// <summary>
    /// Handle to the service registered under T. It holds nothing and asks the locator on every
    /// access, so it can live in a readonly field and always sees the current registration.
    /// </summary>
    public struct ServiceReference<T> where T : class
    {
        public delegate void OnReferenceStateDelegate(T instance);

        public T Reference
        {
            get { return ServiceLocator.Instance.GetInstance<T>(); }
        }

        public bool Exists
        {
            get { return ServiceLocator.Instance.HasService<T>(); }
        }

        public bool IsReady
        {
            get { return ServiceLocator.Instance.IsServiceReady<T>(); }
        }

        /// <summary>
        /// Calls back once with the service when it reaches state: at once if it already has.
        /// </summary>
        public void WaitForInstance(OnReferenceStateDelegate callback, ServiceInstanceState state = ServiceInstanceState.Ready)
        {
            ServiceLocator.Instance.WaitForInstance<T>(state, (type, instance) => callback((T)instance));
        }

        public static implicit operator T(ServiceReference<T> serviceReference)
        {
            return serviceReference.Reference;
        }

        /// <summary>
        /// A handle is found by type alone, so any value (a field initialised with null) gives the
        /// plain handle.
        /// </summary>
        public static implicit operator ServiceReference<T>(T instance)
        {
            return default(ServiceReference<T>);
        }
    }
}
