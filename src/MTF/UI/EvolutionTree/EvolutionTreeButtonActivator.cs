/*
 * On each window show, hides this button while the evolution tree window has focus and shows it
 * otherwise.
 */
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.EvolutionTree
{
	[RequireComponent(typeof(GenericButtonSubprefab))]
	public class EvolutionTreeButtonActivator : MonoBehaviour, IOnWindowShow
	{
		void IOnWindowShow.OnWindowShow()
		{
			gameObject.SetActive(Services.WindowService.FocussedWindow != WindowID.EvolutionTree.Window);
		}
	}
}
