using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Locations
{
	/// <summary>
	/// Asset listing location IDs (camera IDs among them).
	/// </summary>
	[CreateAssetMenu(fileName = "LocationIDs", menuName = "Database/LocationIDs")]
	public class LocationIDs : Enum<LocationID>
	{
	}
}
