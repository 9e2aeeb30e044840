/*
 * A floating speech bubble over the origin character. When the window is not shown, Show sets the
 * text and opens the window, optionally turns the origin's eyes to the camera, and plays the open
 * sound. When the window is already shown, Show starts a routine that closes it, waits until
 * hidden, and calls Show again. Hide plays the close sound, resets the eyes if they were focused,
 * stops a pending reopen and closes.
 */
using System.Collections;
using Pelsara.Framework.Audio.Library;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
	public class SpeechBubbleOverlay : FloatingOverlay<SpeechBubbleOverlay>
	{
		[SerializeField] private StyledText bubbleText;
		[SerializeField] private WaitForTapBehaviour waitForTapBehaviour;
		[SerializeField] private AudioKeyReference openAudio;
		[SerializeField] private AudioKeyReference closeAudio;

		private Routine openRoutine;
		private bool focusEyes;


		public void Show(string text, bool focusEyes = true)
		{
			// Any state other than Shown, including part-way through closing, opens directly.
			if (Window.State != WindowState.Shown)
			{
				bubbleText.Text = text;
				Window.Open();

				this.focusEyes = focusEyes;

				if (focusEyes)
				{
					OriginTamagotchiBehaviour.FocusEyesOnCamera();
				}

				openAudio.Play(this);
			}
			else
			{
				openRoutine = Routine.Start(OpenEnumerator(text, focusEyes));
			}
		}

		private IEnumerator OpenEnumerator(string text, bool focusEyes)
		{
			yield return Window.Close().WaitForHidden();
			Show(text, focusEyes);
		}

		public void Hide()
		{
			closeAudio.Play(this);

			// The flag remembers whether the last Show turned the eyes, so only those eyes are
			// reset.
			if (focusEyes)
			{
				OriginTamagotchiBehaviour.ResetEyes();
			}

			if (openRoutine != null)
			{
				openRoutine.Stop();
				openRoutine = null;
			}

			Window.Close();
		}

		public void Show(LocalizationKey localizationKey, bool focusEyes = true)
		{
			Show(localizationKey.Localized, focusEyes);
		}

		public IEnumerator WaitForTap()
		{
			return waitForTapBehaviour.WaitForTap();
		}
	}
}
