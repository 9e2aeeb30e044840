/*
 * Marks a draggable food item as liked or not, and it is liked by default.
 */
using Pelsara.MTF.Activities.Eating;
using UnityEngine;

namespace Pelsara.MTF.AR
{
	[RequireComponent(typeof(Draggable))]
	public class DraggableFoodPreference : MonoBehaviour
	{
		[SerializeField]
		private bool foodIsLiked = true;

		public bool FoodIsLiked => foodIsLiked;
	}
}
