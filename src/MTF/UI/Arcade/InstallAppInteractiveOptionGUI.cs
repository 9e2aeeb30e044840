/*
 * Sealed InteractiveOptionGUI variant whose OnClick and Initialize overrides take no action.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Minigames;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Arcade
{
	public sealed class InstallAppInteractiveOptionGUI : InteractiveOptionGUI
	{
		protected override void OnClick()
		{
		}

		public override void Initialize(InteractiveOption interactiveOption)
		{
		}
	}
}
