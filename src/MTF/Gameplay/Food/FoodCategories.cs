/*
 * Declares the asset type, created from the Database menu, that holds FoodCategory items.
 */
using Pelsara.Framework.Enums;

using UnityEngine;

namespace Pelsara.MTF.Gameplay.Food
{
	[CreateAssetMenu(menuName = "Database/FoodCategories", fileName = "FoodCategories")]
	public class FoodCategories : Enum<FoodCategory>
	{
	}
}
