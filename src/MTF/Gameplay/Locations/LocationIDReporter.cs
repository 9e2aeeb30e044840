using UnityEngine;

namespace Pelsara.MTF.Gameplay.Locations
{
	/// <summary>
	/// Reports the object it is on for a location ID; the location's users reach the components they
	/// need on it (a camera position, a pet anchor, a pet visual).
	/// </summary>
	public class LocationIDReporter : LocationReporter<Transform>
	{
		[SerializeField]
		private LocationID locationID;

		public override LocationID LocationID
		{
			get { return locationID; }
		}

		protected override Transform Component
		{
			get { return transform; }
		}
	}
}
