/*
 * After the base initialization, adds one PlayMinigameInteractiveOption for each MinigameID value,
 * in the order of MinigameID.Values.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Minigames;
using Pelsara.MTF.UI.Generic.Pages;
using UnityEngine;

namespace Pelsara.MTF.UI.Arcade
{
	public class InteractionGUIs : PagedItemDictionary<InteractiveOption, InteractionGUI>
	{
		public override void OnWindowInitialized(Window window)
		{
			base.OnWindowInitialized(window);
			for (int i = 0; i < MinigameID.Values.Count; i++)
			{
				AddItem(new PlayMinigameInteractiveOption(MinigameID.Values[i]), true);
			}
		}
	}
}
