/*
 * Registry asset holding the TamagotchiID items, creatable from the asset menu.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.MTF.Gameplay
{
	[CreateAssetMenu(menuName = "Database/TamagotchiIDs", fileName = "TamagotchiIDs")]
	public class TamagotchiIDs : Enum<TamagotchiID>
	{

	}
}
