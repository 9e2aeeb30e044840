using Pelsara.MTF.Activities;
using Pelsara.MTF.General;
using Pelsara.MTF.Minigames;
using Pelsara.MTF.UI.Ads;

namespace Pelsara.MTF.UI.Arcade
{
	/// <summary>
	/// Opens the minigame's window when the pet is fit to play; otherwise offers an ad that refills
	/// its energy and opens the game if the ad was watched.
	/// </summary>
	public sealed class PlayMinigameInteractiveOptionGUI : InteractiveOptionGUI
	{
		private MinigameID minigameID;

		public override void Initialize(InteractiveOption interactiveOption)
		{
			minigameID = ((PlayMinigameInteractiveOption)interactiveOption).MinigameID;
		}

		protected override void OnClick()
		{
			if (ActivityID.Playing.CheckIfCanPerform())
			{
				OpenGame();
				return;
			}

			SingletonBehaviour<WatchAdDialogWindow>.Instance.ShowRefillSleepinessForGame(success =>
			{
				if (success)
				{
					OpenGame();
				}
			});
		}

		private void OpenGame()
		{
			ArcadeWindow.Instance.OpenGameWindow(minigameID.TargetWindowId);
		}
	}
}
