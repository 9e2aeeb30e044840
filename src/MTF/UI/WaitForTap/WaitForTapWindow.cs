using System.Collections;
using Pelsara.Localizations;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.UI.WaitForTap
{
	/// <summary>
	/// Tap to continue: a message over the screen until the player taps anywhere on it.
	/// </summary>
	public class WaitForTapWindow : SingletonWindow<WaitForTapWindow>, IPointerClickHandler
	{
		[SerializeField] private StyledText messageText;

		private bool hasTapped;

		/// <summary>
		/// Opens with the message (a default one when null), waits for a tap and closes again.
		/// </summary>
		public IEnumerator ShowAndWaitForTap(string message = null)
		{
			messageText.Text = message ?? LocalizationKeys.WaitFortapWindowWaitForTap.Localized;
			hasTapped = false;
			Window.Open();

			while (!hasTapped)
			{
				yield return null;
			}

			Window.Close(false);
			yield return Window.WaitForHidden();
		}

		void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
		{
			hasTapped = true;
		}
	}
}
