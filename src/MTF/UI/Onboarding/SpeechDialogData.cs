/*
 * Uses this object's active state to drive the speech dialog overlay. The object deactivates
 * itself in Awake. Later, each enable shows the localized text with the serialized location, which
 * defaults to Bottom, and speaker image. Each disable hides the dialog if the overlay still
 * exists.
 */
using Pelsara.Localizations;
using Pelsara.MTF.General;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
	public class SpeechDialogData : MonoBehaviour
	{
		[SerializeField, LocalizationKeyAttribute] private string textKey;
		[SerializeField] private SpeechDialogImage dialogImage;
		[SerializeField] private SpeechDialogLocation location = SpeechDialogLocation.Bottom;


		private void Awake()
		{
			gameObject.SetActive(false);
		}

		private void OnEnable()
		{
			SingletonBehaviour<SpeechDialogOverlay>.Instance.Show(Localization.Localize(textKey), location,
				dialogImage);
		}

		private void OnDisable()
		{
			if (SingletonBehaviour<SpeechDialogOverlay>.Instance != null)
			{
				SingletonBehaviour<SpeechDialogOverlay>.Instance.Hide();
			}
		}
	}
}
