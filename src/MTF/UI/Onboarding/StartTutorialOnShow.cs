/*
 * Starts the serialized tutorial manually each time the window holding this component begins to
 * show.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Onboarding;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
	public class StartTutorialOnShow : MonoBehaviour, IOnWindowShow
	{
		[SerializeField] private TutorialID tutorialID;


		void IOnWindowShow.OnWindowShow()
		{
			tutorialID.StartManually();
		}
	}
}
