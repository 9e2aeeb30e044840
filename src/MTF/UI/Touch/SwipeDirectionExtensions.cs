/*
 * Extension helpers for SwipeDirection that test for opposite directions and pick a random
 * direction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Touch
{
	public static class SwipeDirectionExtensions
	{
		/// <summary>
		/// None or any unlisted value logs an error and returns false.
		/// </summary>
		public static bool IsOpposite(this SwipeDirection @this, SwipeDirection other)
		{
			switch (@this)
			{
				case SwipeDirection.Left: return other == SwipeDirection.Right;
				case SwipeDirection.Right: return other == SwipeDirection.Left;
				case SwipeDirection.Down: return other == SwipeDirection.Up;
				case SwipeDirection.Up: return other == SwipeDirection.Down;
				default:
					Debug.LogError("Unknown swipe direction: " + @this);
					return false;
			}
		}

		/// <summary>
		/// Every value except None is equally likely; the integer Random.Range excludes its upper
		/// bound, so the index stays valid.
		/// </summary>
		public static SwipeDirection GetRandom()
		{
			var restrictedDirections = (SwipeDirection[])Enum.GetValues(typeof(SwipeDirection));
			List<SwipeDirection> directions = new List<SwipeDirection>(restrictedDirections);
			directions.Remove(SwipeDirection.None);

			return directions[UnityEngine.Random.Range(0, directions.Count)];
		}
	}
}
