using UnityEngine;

namespace Pelsara.MTF.Gameplay.Locations
{
	/// <summary>
	/// A location reporter whose location is reached through a component of type T.
	/// </summary>
	public abstract class LocationReporter<T> : LocationReporter where T : Component
	{
		protected abstract T Component { get; }

		internal override UnityEngine.Component ReportedComponent => Component;
	}
}
