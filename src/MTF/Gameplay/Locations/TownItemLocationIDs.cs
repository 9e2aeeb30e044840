using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Locations
{
	/// <summary>
	/// Asset listing the town item locations.
	/// </summary>
	[CreateAssetMenu(fileName = "TownItemLocationIDs", menuName = "Database/TownItemLocationIDs")]
	public class TownItemLocationIDs : Enum<TownItemLocationID>
	{
	}
}
