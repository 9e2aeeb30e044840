/*
 * Counts clicks in a static counter shared by every instance, and WaitForTap yields frame by frame
 * until that counter changes, so a click on any instance ends every pending wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.Minigames.MatchThree.UI
{
	public class MatchThreeTapCollider : MonoBehaviour, IPointerClickHandler
	{
		private static int tapCount;

		void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
		{
			tapCount++;
		}

		public IEnumerator WaitForTap()
		{
			int fromTapCount = tapCount;

			while (fromTapCount == tapCount)
			{
				yield return null;
			}
		}
	}
}
