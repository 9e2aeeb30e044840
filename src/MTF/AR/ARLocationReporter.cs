using Pelsara.MTF.Gameplay.Locations;
using UnityEngine;

namespace Pelsara.MTF.AR
{
	/// <summary>
	/// Reports an object of the AR scene (Mametchi and the tamagotchis that hide) under its
	/// location ID.
	/// </summary>
	public class ARLocationReporter : LocationReporter<Transform>
	{
		[SerializeField]
		private LocationID locationID;

		public override LocationID LocationID => locationID;

		protected override Transform Component => transform;
	}
}
