/*
 * Temporarily changes the shared ActiveTamagotchiVisual while its window is shown and restores it
 * when the window hides. Either the whole visual is hidden, or telegraphing, audio and interaction
 * are each turned off as configured. Hiding restores exactly the same switches, so show and hide
 * must come in pairs.
 */
using Pelsara.Framework.UserInterface;
using UnityEngine;
using Pelsara.Framework.Attributes;

namespace Pelsara.MTF.Gameplay.TamagotchiVisuals
{
	[RequireComponent(typeof(Window))]
	public class ActiveTamagotchiSettingsInWindow : MonoBehaviour, IOnWindowShow, IOnWindowHide
	{
		[SerializeField] private bool disableActiveTamagotchi;
		[SerializeField, HideIf(nameof(disableActiveTamagotchi), true)] private bool disableTelegraphing;
		[SerializeField, HideIf(nameof(disableActiveTamagotchi), true)] private bool disableAudio;
		[SerializeField, HideIf(nameof(disableActiveTamagotchi), true)] private bool disableInteracting;

		void IOnWindowShow.OnWindowShow()
		{
			// When the whole visual is hidden, the other switches are ignored and left untouched.
			if (disableActiveTamagotchi)
			{
				ActiveTamagotchiVisual.Instance.gameObject.SetActive(false);
				return;
			}

			if (disableTelegraphing)
			{
				ActiveTamagotchiVisual.Instance.SetUpdateTelegraphing(false);
				// The animator is reset when telegraphing stops, and hiding the window does not
				// reset it again.
				ActiveTamagotchiVisual.Instance.ResetAnimator();
			}

			if (disableAudio)
			{
				ActiveTamagotchiVisual.Instance.SetAllowAudio(false);
			}

			if (disableInteracting)
			{
				ActiveTamagotchiVisual.Instance.SetAllowInteracting(false);
			}
		}

		void IOnWindowHide.OnWindowHide()
		{
			if (disableActiveTamagotchi)
			{
				ActiveTamagotchiVisual.Instance.gameObject.SetActive(true);
				return;
			}

			if (disableTelegraphing)
			{
				ActiveTamagotchiVisual.Instance.SetUpdateTelegraphing(true);
			}

			if (disableAudio)
			{
				ActiveTamagotchiVisual.Instance.SetAllowAudio(true);
			}

			if (disableInteracting)
			{
				ActiveTamagotchiVisual.Instance.SetAllowInteracting(true);
			}
		}
	}
}
