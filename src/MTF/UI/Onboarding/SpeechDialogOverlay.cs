/*
 * A dialog window with a speaker sprite and bubble text, whose shared transform is reparented
 * under one of several anchors. When the window is not shown, Show fills in the text and sprite,
 * moves the block to its anchor, and opens with a sound. On a shown window, Show starts a routine
 * that closes, waits until hidden and reruns Show with the new values. Hide plays the close sound,
 * cancels a pending reopen and closes. WaitForTap passes straight through to the tap behaviour.
 */
using System.Collections;
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Audio.Library;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Onboarding
{
	public class SpeechDialogOverlay : SingletonWindow<SpeechDialogOverlay>
	{
		[SerializeField] private StyledText bubbleText;
		[SerializeField] private Image speakerImage;
		[SerializeField] private RectTransform mametchiAndBubbleTransform;
		/// <summary>
		/// Both arrays are indexed by enum value, so their order must match SpeechDialogImage and
		/// SpeechDialogLocation respectively.
		/// </summary>
		[SerializeField, EnumAsIndex(typeof(SpeechDialogImage))] private Sprite[] sprites;
		[SerializeField, EnumAsIndex(typeof(SpeechDialogLocation))] private RectTransform[] locationTransforms;
		[SerializeField] private WaitForTapBehaviour waitForTapBehaviour;
		[SerializeField] private AudioKeyReference openAudio;
		[SerializeField] private AudioKeyReference closeAudio;


		private Routine openRoutine;

		public void Show(string text, SpeechDialogLocation location, SpeechDialogImage speechDialogImage)
		{
			if (Window.State != WindowState.Shown)
			{
				bubbleText.Text = text;
				speakerImage.sprite = sprites[(int) speechDialogImage];
				UpdateLocation(location);

				Window.Open();

				openAudio.Play(this);
			}
			else
			{
				openRoutine = Routine.Start(OpenEnumerator(text, location, speechDialogImage));
			}
		}

		private void UpdateLocation(SpeechDialogLocation location)
		{
			// Passing false keeps the local position, rotation and scale, so the block takes its
			// layout relative to the new anchor instead of keeping its old world placement.
			mametchiAndBubbleTransform.SetParent(locationTransforms[(int) location], false);
		}

		public void Show(LocalizationKey localizationKey, SpeechDialogLocation location,
			SpeechDialogImage speechDialogImage)
		{
			Show(localizationKey.Localized, location, speechDialogImage);
		}

		private IEnumerator OpenEnumerator(string text, SpeechDialogLocation location,
			SpeechDialogImage speechDialogImage)
		{
			// Content changes only after the window is fully hidden, so the old text is never seen
			// swapping in place.
			yield return Window.Close().WaitForHidden();
			Show(text, location, speechDialogImage);
		}

		public void Hide()
		{
			closeAudio.Play(this);

			if (openRoutine != null)
			{
				openRoutine.Stop();
				openRoutine = null;
			}

			Window.Close();
		}

		public IEnumerator WaitForTap()
		{
			return waitForTapBehaviour.WaitForTap();
		}
	}
}
