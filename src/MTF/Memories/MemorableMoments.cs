/*
 * Asset-backed enumeration of every MemorableMoment, with static helpers that filter its values by
 * subtype.
 */
using System.Collections.Generic;
using Pelsara.Framework.Enums;
using Pelsara.MTF.Gameplay;

namespace Pelsara.MTF.Memories
{
	using UnityEngine;

	[CreateAssetMenu(fileName = "MemorableMoments", menuName = "Database/MemorableMoments")]
	public class MemorableMoments : Enum<MemorableMoment>
	{
		/// <summary>
		/// Returns a new list of the values whose runtime type is T or derives from it; the list is
		/// empty when none match.
		/// </summary>
		public static List<T> GetMomentsOfType<T>() where T : MemorableMoment
		{
			List<T> result = new List<T>();

			for (int i = 0; i < Values.Count; i++) {
				T memorableMoment = Values[i] as T;
				if (memorableMoment != null) {
					result.Add(memorableMoment);
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Applies the same type filter, then keeps only moments whose main TamagotchiID equals the
		/// given one; friends are not checked.
		/// </summary>
		public static List<T> GetMemorableMomentsFor<T>(TamagotchiID tamagotchiID) where T : MemorableMoment
		{
			List<T> result = new List<T>();

			for (int i = 0; i < Values.Count; i++) {
				T memorableMoment = Values[i] as T;

				if (memorableMoment != null && memorableMoment.TamagotchiID == tamagotchiID) {
					result.Add(memorableMoment);
				}
			}
			
			return result;
		}
	}
}
