/*
 * Uses this object's active state to drive the speech bubble overlay: enabling shows the localized
 * text without turning the eyes, and disabling hides it.
 */
using Pelsara.Localizations;
using Pelsara.MTF.General;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
	public class SpeechBubbleData : MonoBehaviour
	{
		[SerializeField, LocalizationKeyAttribute] private string textKey;


		private void Awake()
		{
			gameObject.SetActive(false);
		}

		private void OnEnable()
		{
			SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(Localization.Localize(textKey), false);
		}

		private void OnDisable()
		{
			// The overlay singleton may already be gone during teardown.
			if (SingletonBehaviour<SpeechBubbleOverlay>.Instance != null)
			{
				SingletonBehaviour<SpeechBubbleOverlay>.Instance.Hide();
			}
		}
	}
}
