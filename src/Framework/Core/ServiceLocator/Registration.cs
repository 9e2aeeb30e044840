using System;

namespace Pelsara.Framework.Core.ServiceLocator
{
    /// <summary>
    /// One entry of the <see cref="ServiceLocator"/>: a registered instance, or a way to build it on
    /// first use. Disposing it removes the entry, if it is still the registered one.
    /// </summary>
    public class Registration : IServiceRegistration
    {
        private readonly Func<object> create;
        private object instance;

        public Registration(Type type, object id, object instance, Func<object> create = null)
        {
            Type = type;
            Id = id;
            this.instance = instance;
            this.create = create;
        }

        public Type Type { get; private set; }

        public object Id { get; private set; }

        /// <summary>
        /// Builds the instance on the first call when it was registered lazily.
        /// </summary>
        public object GetInstance()
        {
            if (instance == null && create != null)
            {
                instance = create();
            }

            return instance;
        }

        public void Dispose()
        {
            ServiceLocator.Instance.Remove(this);
        }
    }
}
