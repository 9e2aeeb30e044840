/*
 * A coroutine that waits until the player taps a target. WaitForTap turns on the click target and
 * the raycast blocker. It points the hand at handTarget with a click animation at 30 degrees, and
 * yields each frame until OnPointerClick sets the flag. It then hides the hand and disables both
 * again. Window initialization starts both disabled, so taps are caught only while a wait is
 * running.
 */
using System.Collections;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Onboarding
{
	public class WaitForTapBehaviour : MonoBehaviour, IPointerClickHandler, IOnWindowInitialized
	{
		[SerializeField] private MaskableGraphic clickTarget;
		[SerializeField] private RaycastTarget raycastBlocker;
		[SerializeField] private RectTransform handTarget;

		private bool hasClicked;


		public IEnumerator WaitForTap()
		{
			clickTarget.raycastTarget = true;
			raycastBlocker.enabled = true;
			// The flag is cleared before waiting, so a tap from earlier does not end this wait.
			hasClicked = false;
			SingletonBehaviour<HandOverlay>.Instance.PointAt(handTarget, HandAnimation.Click, 30);

			while (!hasClicked)
			{
				yield return null;
			}

			SingletonBehaviour<HandOverlay>.Instance.Hide();
			clickTarget.raycastTarget = false;
			raycastBlocker.enabled = false;
		}

		void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
		{
			hasClicked = true;
		}

		void IOnWindowInitialized.OnWindowInitialized(Window window)
		{
			raycastBlocker.enabled = false;
			clickTarget.raycastTarget = false;
		}
	}
}
