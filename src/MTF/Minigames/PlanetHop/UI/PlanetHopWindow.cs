/*
 * Forwards taps on an input button to the PlanetHop manager and lets coroutines wait for that
 * button's next click.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.Minigames.PlanetHop.UI
{
	public class PlanetHopWindow : Pelsara.MTF.UI.Minigames.MinigameWindow<PlanetHopManager>
	{
		#region Unity Inspector
		[SerializeField]
		private Button inputButton;
		#endregion

		protected override void OnWindowInitialized(Window window)
		{
			// The listener is removed again in OnDestroy.
			inputButton.onClick.AddListener(OnUserTap);
		}

		protected void OnDestroy()
		{
			inputButton.onClick.RemoveListener(OnUserTap);
		}

		private void OnUserTap()
		{
			SingletonBehaviour<PlanetHopManager>.Instance.OnUserTap();
		}

		/// <summary>
		/// Delegates to the button's own WaitForClick.
		/// </summary>
		public IEnumerator WaitForClick()
		{
			yield return inputButton.WaitForClick();
		}
	}
}
