using System;
using System.Reflection;
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;

namespace Pelsara.Framework.Services
{
    /// <summary>
	/// Attribute used to mark an interface as being a service that is registered in the 
	/// <see cref="ServiceLocator"/> at the time a class is resigstered via <see cref="RegisterInstance"/>
	/// </summary>
	[AttributeUsage( AttributeTargets.Interface | AttributeTargets.Class,
						Inherited = false )]
	public class ServiceInterfaceAttribute : System.Attribute
	{
		public ServiceInterfaceAttribute() {}

		public string Name { get; set; }

		public bool Volatile { get; set; }

		public Type Interface { get; set; }
	}

	/// <summary>
	/// Provides helper methods for registering instances as services.
	/// </summary>
	public static class ServiceUtility
	{
		/// <summary>
		/// Register all public interfaces with a <see cref="ServiceInterfaceAttribute"/>
		/// for a given instance
		/// </summary>
		/// <param name="instance">The instance to register </param>
		public static void RegisterServices(object instance)
		{
			// Registers the instance under every attributed interface and every attributed class
			// in its base chain, including its own type.
			var instanceType = instance.GetType();

			foreach (var interfaceType in instanceType.GetInterfaces())
			{
				// Passing false only skips inherited attribute copies; GetInterfaces already lists
				// interfaces inherited from base types.
				if (interfaceType.GetCustomAttributes(typeof(ServiceInterfaceAttribute), false).Length > 0)
				{
					ServiceLocator.Instance.RegisterInstance(interfaceType, instance);
				}
			}
            
			for (var type = instanceType; type != null; type = type.BaseType)
			{
			    if (type.GetCustomAttributes(typeof (ServiceInterfaceAttribute), false).Length > 0)
			    {
			        ServiceLocator.Instance.RegisterInstance(type, instance);
			    }
			}
		}

		/// <summary>
		/// Unregister all public interfaces with a <see cref="ServiceInterfaceAttribute"/>
		/// for a given instance
		/// </summary>
		/// <param name="instance">The instance to register </param>
		public static void UnregisterServices(object instance)
		{
			// Removes by type only, so it also removes a different instance registered under the
			// same type.
			var instanceType = instance.GetType();
			foreach (var interfaceType in instanceType.GetInterfaces())
			{
				if (interfaceType.GetCustomAttributes(typeof(ServiceInterfaceAttribute), false).Length > 0)
				{
					ServiceLocator.Instance.Remove(interfaceType);
				}
			}

            for (var type = instanceType; type != null; type = type.BaseType)
            {
                if (type.GetCustomAttributes(typeof(ServiceInterfaceAttribute), false).Length > 0)
                {
                    ServiceLocator.Instance.Remove(type);
                }
            }
		}
	}
}
