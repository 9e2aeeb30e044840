namespace Pelsara.MTF.General
{
    using System;
    using System.Reflection;
    using Pelsara.Framework.Core.ServiceLocator;

    /// <summary>
    /// Waits for the types named by an owner's [DependsOn] attributes: a singleton until its
    /// instance exists (touching a lazy Singleton creates it), any other type until the service
    /// registered under it is Ready. The callback runs once, when all are there.
    /// </summary>
    public static class DependenciesExtensions
    {
        /// <summary>
        /// Waits for the dependencies of owner's own type, including those its base classes name.
        /// </summary>
        public static void WaitForDependencies(this object owner, Action callback)
        {
            WaitForDependencies(owner.GetType(), callback, true);
        }

        public static void WaitForDependencies<TOwner>(this object owner, Action callback)
        {
            WaitForDependencies(typeof(TOwner), callback, false);
        }

        /// <param name="inherit">Whether [DependsOn] attributes on base classes of owner count.</param>
        public static void WaitForDependencies(Type owner, Action callback, bool inherit)
        {
            var dependencies = (DependsOnAttribute[])owner.GetCustomAttributes(typeof(DependsOnAttribute), inherit);

            // One count per dependency plus one for this call, so the callback runs once, after
            // the last dependency, even when all of them are already there.
            int waiting = dependencies.Length + 1;
            Action onReady = () =>
            {
                if (--waiting == 0)
                {
                    callback();
                }
            };

            foreach (DependsOnAttribute dependency in dependencies)
            {
                WaitFor(dependency.Type, onReady);
            }

            onReady();
        }

        private static void WaitFor(Type type, Action callback)
        {
            if (typeof(ISingleton).IsAssignableFrom(type))
            {
                // The static WaitFor of Singleton<T> or SingletonBehaviour<T>.
                MethodInfo waitFor = type.GetMethod("WaitFor", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                waitFor.Invoke(null, new object[] { callback });
            }
            else
            {
                ServiceLocator.Instance.WaitForInstance(type, ServiceInstanceState.Ready, (serviceType, instance) => callback());
            }
        }
    }
}
