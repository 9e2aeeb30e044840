using UnityEngine;

namespace Pelsara.MTF.Gameplay.Locations
{
	/// <summary>
	/// Reports its object for a location ID from Awake until it is destroyed, also while inactive.
	/// </summary>
	public abstract class LocationReporter : MonoBehaviour
	{
		public abstract LocationID LocationID { get; }

		internal abstract Component ReportedComponent { get; }

		protected virtual void Awake()
		{
			if (LocationID != null)
			{
				LocationID.Register(this);
			}
		}

		protected virtual void OnDestroy()
		{
			if (LocationID != null)
			{
				LocationID.Unregister(this);
			}
		}
	}
}
